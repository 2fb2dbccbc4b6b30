/*
 * Sends a WS-Trust Issue request for a person with the chosen IdentMethod and TRType. It reports
 * success when the reply carries a non-empty TRID, whose value is then discarded.
 */
using Obnotro.Ihe.Kbs.Model;
using Microsoft.Extensions.Logging;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Xml;

namespace Obnotro.Ihe.Kbs;

public class IssueKb : HttpMessageBaseTemplate<bool>
{
    public IssueKb(string assertion, string url, string personId, IdentMethod identMethod, TRType trType, ILogger? logger = null) : base("application/soap+xml", logger)
    {
        // identMethod and trType are written as their enum member names, so IdentMethod.PIM103
        // becomes "PIM103". personId is HTML-encoded, and organisationOid and the UTC timestamp
        // are filled in as in DelegateKb.
        _data = new Dictionary<string, dynamic?>
        {
            { "messageId", $"urn:uuid:{Guid.NewGuid()}" },
            { "assertion", assertion },
            { "url", url },
            { "personId", HttpUtility.HtmlEncode(personId) },
            { "identMethod", $"{identMethod}"},
            { "trType", $"{trType}"},
            { "organisationOid", SamlAssertionHelper.GetOrganisationOid(assertion) },
            { "timestamp", DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ") }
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

    public override async Task<ValueOrError<bool>> AnalyseResponse(HttpResponseMessage response)
    {
        var r = await SoapResponseHelper.Read(response);

        if (r.IsError)
        {
            return r.Error;
        }

        // GetElementsByTagName searches the whole document, so a TRID anywhere in the reply
        // counts. A missing element and empty text both lead to the error.
        var info = r.Value.GetElementsByTagName("TRID", "urn:tiani-spirit:ts").OfType<XmlElement>().Select(x => x.InnerText);
        if (string.IsNullOrEmpty(info.FirstOrDefault()))
        {
            return new ErrorResponse("Failed to analyse " + r.Value.OuterXml);
        }

        return true;
    }

}
