/*
 * Retrieves one document as a string. RetrieveDocument builds a RetrieveDocumentSetRequest from
 * the assertion and the document's home community, repository and unique ids, sends it, and hands
 * the response back to the same template to parse. A failed send returns its error without any
 * parsing. The template adds the RetrieveDocumentSet action to the Content-Type, and its
 * AnalyseResponse reads the multipart reply, taking the second part as the document.
 */
using Microsoft.Extensions.Logging;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using Obnotro.Ihe.Mtom;

namespace Obnotro.Ihe.Iti43;

public static class HttpClientExtensions
{
    public static async Task<ValueOrError<string>> RetrieveDocument(this HttpClient client, string url, string assertion, Iti18.Model.DocumentMetadata metadata, ILogger? logger = null, CancellationToken cancellationToken = default)
    {
        logger?.LogDebug("RetrieveDocument");

        // A new template is built for each call, so each request carries its own fresh messageId.
        var template = new RetrieveDocumentSetRequest(assertion, metadata);
        var request = template.GetHttpRequestMessage(url);

        var r = await client.SendAsyncEx(request, cancellationToken, logger);
        if (r.IsError)
        {
            return r.Error;
        }

        return await template.AnalyseResponse(r.Value);
    }
}


public class RetrieveDocumentSetRequest : HttpMessageMtomBaseTemplate<string>
{
    public RetrieveDocumentSetRequest(string assertion, Iti18.Model.DocumentMetadata metadata, ILogger? logger = null) : base(logger)
    {
        _data = new Dictionary<string,dynamic?>
        {
            { "assertion", assertion },
            { "homeCommunityId", metadata.HomeCommunityId },
            { "repositoryUniqueId", metadata.RepositoryUniqueId },
            { "documentUniqueId", metadata.DocumentUniqueId },
            { "messageId", $"urn:uuid:{Guid.NewGuid()}" }
        };
    }

    protected override StringContent CreateContent(string content)
    {
        var stringContent = base.CreateContent(content);
        stringContent.Headers.ContentType!
            .Parameters
            .Add(new NameValueHeaderValue("action",
                "\"urn:ihe:iti:2007:RetrieveDocumentSet\""));
        return stringContent;
    }

    public override async Task<ValueOrError<string>> AnalyseResponse(HttpResponseMessage response)
    {
        var result = await response.Content.ReadAsMultipartAsync();
        // One part means only the SOAP envelope came back (a fault or an error response), no
        // document.
        if (result.Contents.Count == 1)
        {
            try
            {
                var envelope = SoapResponseHelper.Read(await result.Contents[0].ReadAsStringAsync());
                return envelope.IsError ? envelope.Error : new ErrorResponse("no document in response");
            }
            catch (Exception ex)
            {
                return new ErrorResponse("failed " + ex.Message);
            }
        }
        // This branch is reached only with zero parts, since the one-part case has already
        // returned.
        if (result.Contents.Count < 2)
        {
            return new ErrorResponse("failed to read multipartcontent!");
        }

        // Part 1 is returned as text, and any later parts are ignored.
        return await result.Contents[1].ReadAsStringAsync();
    }

}
