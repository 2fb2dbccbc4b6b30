/*
 * Runs a Pharm1 document query for a patient's social security number and returns the document
 * metadata found. One AdhocQueryRequest_EHealth instance builds the request and then analyses the
 * reply that SendAsyncEx returns.
 */
using Microsoft.Extensions.Logging;
using Obnotro.Ihe.Iti18.Model;
using Obnotro.Ihe.Pharm1;

namespace Obnotro.Ihe.Pharm1
{
    public static class HttpClientExtensions
    {
        public static async Task<ValueOrError<DocumentMetadata[]>> QueryPharm1(
            this HttpClient client,
            string url,
            string assertion,
            string ssn,
            ILogger? logger = null,
            CancellationToken cancellationToken = default)
        {
            logger?.LogDebug($"{nameof(QueryPharm1)}");
            
            // The constructor takes assertion before url, the reverse of this method's own
            // parameter order.
            var template = new AdhocQueryRequest_EHealth(assertion, url, ssn);
            var httpRequestMessage = template.GetHttpRequestMessage(url);
            var httpResponseMessage = await client.SendAsyncEx(httpRequestMessage, cancellationToken, logger);
            if (httpResponseMessage.IsError)
            {
                return httpResponseMessage.Error;
            }

            return await template.AnalyseResponse(httpResponseMessage.Value);
        }
    }
}
