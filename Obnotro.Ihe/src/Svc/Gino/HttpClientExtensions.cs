/*
 * Talks to the Gino status endpoint in JSON. GetStatus posts a StatusRequest and maps the reply to
 * a StatusResponse or an ErrorResponse. The other three methods each build one kind of request,
 * call GetStatus, and pick one value out of the returned slots. GetOCardToken sends the PIN with
 * SigType Vp and wants the oCard token. GetECardToken sends a vpnr with SigType Sv and wants the
 * eCard token. GetCardType sends a bare request and reports the first card type it finds.
 */
using System.Net;
using System.Text;
using Obnotro.Ihe.Svc.Gino.Model;
using Newtonsoft.Json;

namespace Obnotro.Ihe.Svc.Gino;

public static class HttpClientExtensions
{
    public static async Task<ValueOrError<Token>> GetOCardToken(
        this HttpClient client,
        Settings settings)
    {
        var request = new StatusRequest() { Pin = settings.Pin, SigType = SigType.Vp };
        var response = await client.GetStatus(settings, request);

        if (response.IsError)
        {
            // Only the error text is copied into the new ErrorResponse.
            return new ErrorResponse { Text = response.Error.Text };
        }
        
        // GetStatusSlot takes the first slot holding an oCard. A missing status, missing slot or
        // missing token all lead to the same error text.
        var oCard = response.Value.Status?.GetStatusSlot(CardType.oCard);
        if (oCard?.Token == null)
        {
            return new ErrorResponse { Text = "Keine oCard gefunden!" };
        }

        return oCard.Token;
    }

    public static async Task<ValueOrError<CardType>> GetCardType(
        this HttpClient client,
        Settings settings)
    {
        // A default request serializes almost empty, because null fields are ignored and SigType
        // equals its declared default of Sv.
        var request = new StatusRequest();

        var response = await client.GetStatus(settings, request);

        if (response.IsError)
        {
            return new ErrorResponse { Text = response.Error.Text };
        }

        var status = response.Value.Status;
        // ?? moves on only when a slot or its card data is null, so a present slot that reports a
        // type ends the search, in the order base contact, then base NFC, then satellite.
        var cardType = status?.BaseContact?.CardData?.CardType ?? status?.BaseNfc?.CardData?.CardType ?? status?.Satellite?.CardData?.CardType ?? CardType.unknown;
        // Both empty and unknown count as no card and return an error text.
        if (cardType is CardType.empty or CardType.unknown)
        {
            return new ErrorResponse { Text = "Keine Karte gefunden!" };
        }

        return cardType;
    }

    public static async Task<ValueOrError<Token>> GetECardToken(
        this HttpClient client,
        Settings settings,
        string vpnr)
    {
        // Unlike the oCard lookup, this request sends no PIN.
        var request = new StatusRequest() { SigType = SigType.Sv, Vpnr = vpnr };
        ValueOrError<StatusResponse> response = await client.GetStatus(settings, request);

        if (response.IsError)
        {
            return new ErrorResponse { Text = response.Error.Text };
        }

        var eCard = response.Value.Status?.GetStatusSlot(CardType.eCard);
        if (eCard?.Token == null)
        {
            return new ErrorResponse { Text = "Keine eCard gefunden!" };
        }

        return eCard.Token;
    }

    public static async Task<ValueOrError<StatusResponse>> GetStatus(
        this HttpClient client,
        Settings settings,
        StatusRequest request,
        CancellationToken cancellationToken = default)
    {
        // IgnoreAndPopulate drops properties equal to their default, so a SigType of Sv, which is
        // marked as DefaultValue, is not sent at all. Ignoring nulls drops every unset nullable
        // field.
        var jsonSettings = new JsonSerializerSettings
        {
            DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate,
            NullValueHandling = NullValueHandling.Ignore,
            Formatting = Formatting.Indented,
        };

        var httpContent = new StringContent(
            JsonConvert.SerializeObject(request, jsonSettings),
            Encoding.UTF8,
            "application/json");

        // Settings.Address is used as given, so an address that ends in a slash produces //gino in
        // the path.
        var httpRequest = new HttpRequestMessage(HttpMethod.Post, $"{settings.Address}/gino/v2/status")
        {
            Content = httpContent
        };

        // No logger is passed to this call, and a send failure returns its error unchanged.
        var request_response = await client.SendAsyncEx(httpRequest, cancellationToken);
        if (request_response.IsError)
        {
            return request_response.Error;
        }

        var response = request_response.Value;

        switch (response.StatusCode)
        {
            case HttpStatusCode.OK:
                {
                    var responseContentJson = await response.Content.ReadAsStringAsync(cancellationToken);
                    // A body that deserializes to null still yields a blank StatusResponse rather
                    // than an error, and callers then find Status null.
                    var responseContent = JsonConvert.DeserializeObject<StatusResponse>(responseContentJson)
                        ?? new StatusResponse();

                    return responseContent!;
                }

            case HttpStatusCode.InternalServerError:
                {
                    var errorContentJson = await response.Content.ReadAsStringAsync(cancellationToken);
                    // A 500 reply carries a GinoErrorResponse, and only its text is kept. A body
                    // that yields no object gives an empty error text.
                    var errorContent = JsonConvert.DeserializeObject<GinoErrorResponse>(errorContentJson);

                    return new ErrorResponse(errorContent?.Text ?? string.Empty);
                }
        }

        // Any other status code becomes an error whose text is the enum name, for example
        // NotFound.
        return new ErrorResponse($"{response.StatusCode}");
    }
}
