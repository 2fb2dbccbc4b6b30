/*
 * Two ways to obtain an identity assertion from the Idp endpoint: with a username and password
 * through RequestSecurityTokenPwd, or with a signing certificate through RequestSecurityTokenCert.
 * Both build the request, send it with SendAsyncEx and return what the template's AnalyseResponse
 * extracts.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;

namespace Obnotro.Ihe.Idp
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

        /// <summary>
        /// cancellationToken comes before logger here, so passing a logger needs a named argument
        /// or an explicit token; QueryDocuments uses the reverse order.
        /// </summary>
        public async static Task<ValueOrError<string>> GetIdentityAssertion(this HttpClient client, string url, X509Certificate2 cert, string username, ObnotroRolle role, string purposeOfUse = "99-101", CancellationToken cancellationToken = default, ILogger? logger = null)
        {
            logger?.LogDebug("GetIdentityAssertion with cert");
            var req = new RequestSecurityTokenCert(url, cert, username, role, purposeOfUse);
            var m = req.GetHttpRequestMessage(url);
            // The body is read only for debug logging; StringContent keeps its buffer, so reading
            // it here leaves it intact for the send that follows.
            if (m.Content is StringContent)
            {
                var msg = await m.Content.ReadAsStringAsync();
                logger?.LogDebug("msg {msg}", msg);
            }
            var responseAction = await client.SendAsyncEx(m, cancellationToken, logger);
            if (responseAction.IsError)
            {
                logger?.LogDebug("GetIdentityAssertion with cert failed");
                return responseAction.Error!;
            }
            var response = responseAction.Value!;
            logger?.LogDebug("GetIdentityAssertion with cert got {value}", response);

            return await req.AnalyseResponse(response);
        }
    }
}
