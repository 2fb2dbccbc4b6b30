/*
 * Cancels a token by its trId with a WS-Trust Cancel request, and holds the HttpClient extension
 * methods that drive the request templates in this namespace. Each extension method builds a
 * template and gets its HttpRequestMessage for the url. It sends that message with SendAsyncEx
 * and, only if the send succeeded, passes the response to the same template's AnalyseResponse.
 * Each template fills _data in its constructor and overrides CreateContent to add a SOAP action
 * parameter to the Content-Type.
 */
using Obnotro.Ihe.Kbs.Model;
using Microsoft.Extensions.Logging;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Web;
using System.Xml;

namespace Obnotro.Ihe.Kbs;

public class CancelKb : HttpMessageBaseTemplate<bool>
{
    public CancelKb(string assertion, string url, string trId, ILogger? logger = null) : base("application/soap+xml", logger)
    {
        // A null trId becomes an empty string before HTML encoding, so characters such as < or &
        // in it go out escaped.
        _data = new Dictionary<string, dynamic?>
        {
            { "messageId", $"urn:uuid:{Guid.NewGuid()}" },
            { "assertion", assertion },
            { "url", url },
            { "trId", HttpUtility.HtmlEncode(trId ?? "") }
        };
    }

    protected override StringContent CreateContent(string content)
    {
        var stringContent = base.CreateContent(content);
        // The null-forgiving operator relies on the base CreateContent having set a Content-Type.
        // The action value is put in quotes inside the parameter.
        stringContent.Headers.ContentType!
            .Parameters
            .Add(new NameValueHeaderValue("action",
                "\"http://docs.oasis-open.org/ws-sx/ws-trust/200512/RST/Cancel\""));
        return stringContent;
    }

    public override async Task<ValueOrError<bool>> AnalyseResponse(HttpResponseMessage response)
    {
        var r = await SoapResponseHelper.Read(response);

        if (r.IsError)
        {
            return r.Error;
        }

        // Success needs only a RequestedTokenCancelled element in the WS-Trust namespace to be
        // present; its contents are not read.
        var info = r.Value.GetElementsByTagName("RequestedTokenCancelled", "http://docs.oasis-open.org/ws-sx/ws-trust/200512").OfType<XmlElement>();
        if (info.FirstOrDefault() == null)
        {
            // The whole response XML goes into the error, so the caller sees what came back.
            return new ErrorResponse("Failed to analyse " + r.Value.OuterXml);
        }

        return true;
    }
}



public static class HttpClientExtensions
{
    /// <summary>
    /// This method takes url before assertion, unlike the others here. It passes ssn on
    /// unconverted, and the ListKb constructor applies Oids.GetCxSvnr itself.
    /// </summary>
    public static async Task<ValueOrError<KbsListEntry[]>> ListKb(this HttpClient client, string url, string assertion, string ssn, ILogger? logger = null, CancellationToken cancellationToken = default)
    {
        logger?.LogDebug("ListKb");

        var template = new ListKb(assertion, url, ssn, logger);
        var request = template.GetHttpRequestMessage(url);
        var r = await client.SendAsyncEx(request, cancellationToken, logger);
        if (r.IsError)
        {
            return r.Error;
        }

        return await template.AnalyseResponse(r.Value);
    }

    public static async Task<ValueOrError<bool>> IssueKb(this HttpClient client, string assertion, string url, string bPk, IdentMethod identMethod, TRType trType, ILogger? logger = null, CancellationToken cancellationToken = default)
    {
        logger?.LogDebug("IssueKb");

        // A null or empty bPk returns an error without sending anything.
        if (string.IsNullOrEmpty(bPk))
        {
            return new ErrorResponse("No bPk");
        }
        
        // bPk goes through Oids.GetCxBpk before it becomes IssueKb's personId.
        var template = new IssueKb(assertion, url, Oids.GetCxBpk(bPk), identMethod, trType, logger);
        var request = template.GetHttpRequestMessage(url);
        var r = await client.SendAsyncEx(request, cancellationToken, logger);
        if (r.IsError)
        {
            return r.Error;
        }

        return await template.AnalyseResponse(r.Value);
    }


    public static async Task<ValueOrError<bool>> CancelKb(this HttpClient client, string assertion, string url,  string trId, ILogger? logger = null, CancellationToken cancellationToken = default)
    {
        logger?.LogDebug("CancelKb");
        
        var template = new CancelKb(assertion, url, trId, logger);
        var request = template.GetHttpRequestMessage(url);

        var r = await client.SendAsyncEx(request, cancellationToken, logger);
        if (r.IsError)
        {
            return r.Error;
        }

        return await template.AnalyseResponse(r.Value);
    }

    public static async Task<ValueOrError<bool>> EndKb(this HttpClient client, string assertion, string url, string ssn, ILogger? logger = null, CancellationToken cancellationToken = default)
    {
        logger?.LogDebug("EndKb");

        // This reuses IssueKb with the fixed values PIM103 and K103. ssn goes in as personId just
        // as given, with no empty check and no Oids conversion.
        var template = new IssueKb(assertion, url, ssn, IdentMethod.PIM103, TRType.K103, logger);
        var request = template.GetHttpRequestMessage(url);
        var r = await client.SendAsyncEx(request, cancellationToken, logger);
        if (r.IsError)
        {
            return r.Error;
        }

        return await template.AnalyseResponse(r.Value);
    }

    public static async Task<ValueOrError<bool>> DelegateKb(this HttpClient client, string assertion, string url, string bPk, string oid, ILogger? logger = null, CancellationToken cancellationToken = default)
    {
        logger?.LogDebug("DelegateKb");

        if (string.IsNullOrEmpty(bPk))
        {
            return new ErrorResponse("No bPk");
        }

        // This has the same empty-bPk guard and Oids.GetCxBpk conversion as IssueKb, plus an oid
        // that DelegateKb prefixes with urn:oid:.
        var template = new DelegateKb(assertion, url, Oids.GetCxBpk(bPk), oid, logger);
        var request = template.GetHttpRequestMessage(url);
        var r = await client.SendAsyncEx(request, cancellationToken, logger);
        if (r.IsError)
        {
            return r.Error;
        }

        return await template.AnalyseResponse(r.Value);
    }



}
