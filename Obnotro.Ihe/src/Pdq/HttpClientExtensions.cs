/*
 * Looks up a person by social security number. One PRPA_IN201305UV02_SSN instance builds the SOAP
 * request and later parses the reply that SendAsyncEx returns, so request and analysis must use
 * the same object.
 */
using Microsoft.Extensions.Logging;
using Obnotro.Ihe.Pdq.Model;

namespace Obnotro.Ihe.Pdq
{
    public static class HttpClientExtensions
    {
        /// <summary>
        /// PRPA_IN201305UV02_SSN; find Patient
        /// </summary>
        public static async Task<ValueOrError<Person>> PRPA_IN201305UV02_SSN(
            this HttpClient client,
            string url,
            string assertion,
            string ssn,
            ILogger? logger = null,
            CancellationToken cancellationToken = default)
        {
            var template = new PRPA_IN201305UV02_SSN(url, assertion, ssn, logger);
            var httpRequestMessage = template.GetHttpRequestMessage(url);
            var httpResponseMessage = await client.SendAsyncEx(httpRequestMessage, cancellationToken, logger);
            // A failed send returns its error at once, and AnalyseResponse is never reached.
            if (httpResponseMessage.IsError)
            {
                return httpResponseMessage.Error;
            }

            return await template.AnalyseResponse(httpResponseMessage.Value);
        }
    }
}
