/*
 * Runs the dialog and assertion requests as HttpClient extensions. Each step builds a request
 * template, renders it against an endpoint taken from Settings and sends it with SendAsyncEx. A
 * send error is returned unchanged; otherwise the same template analyses the response.
 * GetDialogData yields the DialogData that SetUser and GetIdentityAssertion need, and the
 * assertion string from GetIdentityAssertion is the input of GetHCPAssertion.
 */
using System.Net.Http;

using Obnotro.Ihe.Ets;
using Obnotro.Ihe.Svc.Gins.Model;
using Obnotro.Ihe.Svc.Gins.Requests;

namespace Obnotro.Ihe.Svc.Gins
{
    public static class HttpClientExtensions
    {
        public static async Task<ValueOrError<DialogData>> GetDialogData(this HttpClient client, Settings settings, string cardToken, CancellationToken cancellationToken = default)
        {
            var template = new AuthenticateDialogTemplate(cardToken, settings.Hersteller);
            var message = template.GetHttpRequestMessage(settings.IdpAuth);
            var res = await client.SendAsyncEx(message, cancellationToken);
            if (res.IsError)
            {
                return res.Error;
            }

            return await template.AnalyseResponse(res.Value);
        }

        public static async Task<ValueOrError<bool>> SetUser(this HttpClient client, Settings settings, DialogData dialogData, AuthUser user, ObnotroRolle role, CancellationToken cancellationToken = default)
        {
            // The three ids come straight from GetDialogData's result, and the request goes to the
            // same IdpAuth endpoint the dialog was opened on.
            var template = new SetDialogAddressTemplate(dialogData.DialogId, dialogData.OrdinationId, dialogData.TaetigkeitsBereichId, user, role);
            var message = template.GetHttpRequestMessage(settings.IdpAuth);
            var res = await client.SendAsyncEx(message, cancellationToken);
            if (res.IsError)
            {
                return res.Error;
            }

            return await template.AnalyseResponse(res.Value);
        }

        public static async Task<ValueOrError<string>> GetIdentityAssertion(this HttpClient client, Settings settings, DialogData dialogData, AuthUser user, string vpnr, CancellationToken cancellationToken = default)
        {
            var template = new RequestSamlAssertion(dialogData.DialogId, user, vpnr);
            // Unlike the other steps, the assertion request goes to the IdpSts endpoint and needs
            // only the dialog id.
            var message = template.GetHttpRequestMessage(settings.IdpSts);
            var res = await client.SendAsyncEx(message, cancellationToken);
            if (res.IsError)
            {
                return res.Error;
            }

            return await template.AnalyseResponse(res.Value);
        }

        public static Task<ValueOrError<string>> GetHCPAssertion(this HttpClient client, Settings settings, string identityAssertion, ObnotroRolle role, CancellationToken cancellationToken = default)
        {
            // Forwards to the overload that takes an endpoint string, passing it the Ets endpoint
            // from settings.
            return client.GetHCPAssertion(settings.Ets, identityAssertion, role, cancellationToken);
        }
    }
}
