/*
 * Queries an opt status for a bPk. An empty bPk is rejected before anything is built. Otherwise an
 * OptStatusQuery creates the request, SendAsyncEx sends it, and the same query object analyses the
 * reply. A send error is returned unchanged as the error side of ValueOrError.
 */
using Microsoft.Extensions.Logging;

namespace Obnotro.Ihe.Pap
{
    public static class HttpClientExtensions
    {
        public static async Task<ValueOrError<OptStatus>> GetOptStatus(
            this HttpClient client,
            string bPk,
            string assertion,
            string url,
            ILogger? logger = null,
            CancellationToken cancellationToken = default)
        {
            logger?.LogDebug($"{nameof(OptStatus)}");
            
            // This check runs before any query is built, so a null or empty bPk never leads to a
            // network call.
            if (string.IsNullOrEmpty(bPk))
            {
                return new ErrorResponse($"No bPk");
            }

            var optStatusQuery = new OptStatusQuery(assertion, url, Oids.GetCxBpk(bPk));
            // The same url goes into the query's data and is also used as the request target.
            var httpRequestMessage = optStatusQuery.GetHttpRequestMessage(url);

            var httpResponseMessage = await client.SendAsyncEx(httpRequestMessage, cancellationToken, logger);
            if (httpResponseMessage.IsError)
            {
                return httpResponseMessage.Error;
            }

            return await optStatusQuery.AnalyseResponse(httpResponseMessage.Value);
        }
    }
}
