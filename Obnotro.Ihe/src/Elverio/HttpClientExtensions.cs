/*
 * Extension on HttpClient that builds a password-based token request from this namespace's
 * RequestSecurityTokenPwd, sends it through SendAsyncEx and hands the HTTP response to that
 * request's own AnalyseResponse. A transport error is returned as it is and no response parsing
 * happens.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Obnotro.Ihe.Elverio
{
    public static class HttpClientExtensions
    {

        public async static Task<ValueOrError<string>> GetIdentityAssertion(this HttpClient client, string url, string username, string password, CancellationToken cancellationToken = default)
        {
            var req = new RequestSecurityTokenPwd(url, username, password);
            var m = req.GetHttpRequestMessage(url);

            var responseAction = await client.SendAsyncEx(m, cancellationToken);
            if (responseAction.IsError) return responseAction.Error!;
            var response = responseAction.Value!;

            return await req.AnalyseResponse(response);
        }
    }
}
