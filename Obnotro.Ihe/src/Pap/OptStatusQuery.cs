/*
 * Queries a person's three statuses with a WS-Trust Issue request. The texts of StatusObnotro,
 * StatusEbefund and StatusEmed in the reply become an OptStatus. The constructor passes no logger
 * to the base class.
 */
using System.Net.Http.Headers;
using System.Net.Http;
using System.Web;
using System.Xml;
using Microsoft.Extensions.Logging;

namespace Obnotro.Ihe.Pap;

public class OptStatusQuery : HttpMessageBaseTemplate<OptStatus>
{
    public OptStatusQuery(string assertion, string url, string personId) : base("application/soap+xml", null)
    {
        _data = new Dictionary<string, dynamic?>
        {
            { "messageId", $"urn:uuid:{Guid.NewGuid()}" },
            { "assertion", assertion },
            { "url", url },
            { "personId", HttpUtility.HtmlEncode(personId) }
        };
    }

    protected override StringContent CreateContent(string content)
    {
        var stringContent = base.CreateContent(content);
        stringContent.Headers.ContentType!
            .Parameters
            .Add(new NameValueHeaderValue("action",
                "\"http://docs.oasis-open.org/ws-sx/ws-trust/200512/RST/Issue\""));
        return stringContent;
    }

    public override async Task<ValueOrError<OptStatus>> AnalyseResponse(HttpResponseMessage response)
    {
        var r = await SoapResponseHelper.Read(response);

        if (r.IsError)
        {
            return r.Error;
        }

        // The XmlNodeList indexer gives null when nothing matched, so a missing
        // RequestedSecurityToken lands in the error branch instead of throwing.
        var node = r.Value.GetElementsByTagName("RequestedSecurityToken", "http://docs.oasis-open.org/ws-sx/ws-trust/200512")?[0];
        if (node == null)
        {
            return new ErrorResponse("no optStatus found: " + r.Value.OuterXml);
        }

        var nsmgr = new XmlNamespaceManager(r.Value.NameTable);
        nsmgr.AddNamespace("ts", "urn:tiani-spirit:ts");
        
        // The leading // makes each XPath search the whole document, not only below node. A
        // missing element gives an empty string and so false.
        var obnotro = (node.SelectSingleNode("//ts:StatusObnotro", nsmgr)?.InnerText) ?? string.Empty;
        var eBefund = (node.SelectSingleNode("//ts:StatusEbefund", nsmgr)?.InnerText) ?? string.Empty;
        var eMed = (node.SelectSingleNode("//ts:StatusEmed", nsmgr)?.InnerText) ?? string.Empty;
        
        return new OptStatus(
            ConvertToBool(obnotro),
            ConvertToBool(eBefund),
            ConvertToBool(eMed)
        );
    }

    /// <summary>
    /// Only a case-insensitive exact match of "true" gives true. "True" passes, but "1", "yes" or "
    /// true" with a space do not.
    /// </summary>
    internal static bool ConvertToBool(string v)
    {
        return string.Equals("true", v, StringComparison.OrdinalIgnoreCase);
    }
}
