/*
 * QueryDocuments builds an AdhocQueryRequest_Befunde for one patient, sends it with SendAsyncEx
 * and returns the parsed document list; a send error is passed back without parsing.
 */
using Obnotro.Ihe.Iti18.Model;
using Microsoft.Extensions.Logging;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Obnotro.Ihe.Iti18
{
    public static class HttpClientExtensions
    {
        /// <summary>
        /// Unlike the Idp certificate overload, logger comes before cancellationToken here.
        /// </summary>
        public async static Task<ValueOrError<DocumentMetadata[]>> QueryDocuments(this HttpClient client, string url, string assertion, string ssn, ILogger? logger = null, CancellationToken cancellationToken = default)
        {
            logger?.LogDebug("QueryDocuments");
            var template = new AdhocQueryRequest_Befunde(assertion, url, ssn);
            var m = template.GetHttpRequestMessage(url);

            var responseAction = await client.SendAsyncEx(m, cancellationToken, logger);

            if (responseAction.IsError) return responseAction.Error!;
            var response = responseAction.Value!;

            return await template.AnalyseResponse(response);
        }
    }
}
