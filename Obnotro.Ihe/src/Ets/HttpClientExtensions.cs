/*
 * HttpClient extensions for the two Ets token exchanges: GetHCPAssertion sends an existing
 * assertion together with a role, and GetContextAssertion sends an assertion together with a
 * numeric context. Each one builds its request template, posts it through SendAsyncEx and parses
 * the reply with that template's AnalyseResponse.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Obnotro.Ihe.Ets
{
    public static class HttpClientExtensions
    {

        public async static Task<ValueOrError<string>> GetHCPAssertion(this HttpClient client, string url, string identityAssertion, ObnotroRolle role, CancellationToken cancellationToken = default)
        {
            // url is used twice, once stored in the template's data and once passed as the request
            // target, so both stay the same.
            var req = new RequestSecurityToken_HCP(identityAssertion, role, url);
            var m = req.GetHttpRequestMessage(url);

            var responseAction = await client.SendAsyncEx(m, cancellationToken);
            // A send failure returns the error at once; AnalyseResponse only runs on a received
            // response.
            if (responseAction.IsError) return responseAction.Error!;
            var response = responseAction.Value!;

            return await req.AnalyseResponse(response);
        }


        public async static Task<ValueOrError<string>> GetContextAssertion(this HttpClient client, string url, string assertion, int context, CancellationToken cancellationToken = default)
        {
            var req = new RequestSecurityToken_Context(assertion, context, url);
            var m = req.GetHttpRequestMessage(url);

            var responseAction = await client.SendAsyncEx(m, cancellationToken);
            if (responseAction.IsError) return responseAction.Error!;
            var response = responseAction.Value!;

            return await req.AnalyseResponse(response);
        }

    }
}
