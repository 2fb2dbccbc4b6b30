/*
 * Builds an identity assertion through a fixed chain of calls on one "ihe" client. It reads the
 * card type from Gino and requires an oCard, then fetches the card's token and uses it to get
 * dialog data from Gins. Next it registers the session user's name and role, and finally requests
 * the assertion with the token's Vpnr. The first failing step ends the chain and its error is
 * returned as is, and each step uses values from the ones before it.
 */
using System.Text.Json;
using Obnotro.Ihe;
using Obnotro.Ihe.Svc.Gino;
using Obnotro.Ihe.Svc.Gins;

namespace Telbezo.Obnotro.Engine.Svc;

class IdentityAssertionProvider : IIdentityAssertionProvider
{
    private readonly Settings _settings;
    private readonly IHttpClientFactory _httpClientFactory;

    public IdentityAssertionProvider(Settings settings, IHttpClientFactory httpClientFactory)
    {
        _settings = settings;
        _httpClientFactory = httpClientFactory;
    }

    public async Task<ValueOrError<string>> Get(Telbezo.Obnotro.Model.SessionInfo session)
    {
        using var client = _httpClientFactory.CreateClient("ihe");

        var gino = _settings.Gino;
        if (gino == null) return new ErrorResponse() { Text = "No Gino settings" };

        var cardTypeOrError = await client.GetCardType(gino);
        if (cardTypeOrError.IsError) return cardTypeOrError.Error!;
        // Any card type other than oCard is rejected before a token is requested; the message asks
        // for the oCard to be inserted.
        if (cardTypeOrError.Value != global::Obnotro.Ihe.Svc.Gino.Model.CardType.oCard) return new ErrorResponse(){Text = "Bitte oCard stecken!"};

        var tokenOrError = await client.GetOCardToken(gino);
        if (tokenOrError.IsError) return tokenOrError.Error!;
        var token = tokenOrError.Value!;

        var gins = _settings.Gins;
        // Settings starts Gins as an empty instance, so this check fires only if Gins was set to
        // null, and only after the card calls have already run.
        if (gins == null) return new ErrorResponse() { Text = "No Gins settings" };

        var dialogDataOrError =  await client.GetDialogData(gins, token.Value!);
        if (dialogDataOrError.IsError) return dialogDataOrError.Error!;

        var user = new AuthUser() { Givenname = session.User.GivenName, Surname = session.User.FamilyName };
        var setUserOrError = await client.SetUser(gins, dialogDataOrError.Value!, user, _settings.Gins.ObnotroRolle);
        if (setUserOrError.IsError) return setUserOrError.Error!;

        var identOrError = await client.GetIdentityAssertion(gins, dialogDataOrError.Value!, user, token.Vpnr);
        if (identOrError.IsError) return identOrError.Error!;
        return identOrError.Value!;
    }
}
