/*
 * Lists the TR entries for a person. The ssn is turned into a personId with Oids.GetCxSvnr and
 * sent with the WS-Trust Validate action, and each TR element in the reply becomes a KbsListEntry.
 * An empty result is accepted only when the response collection element is present and has no
 * child nodes. Any other reply without TR elements is an error.
 */
using Obnotro.Ihe.Kbs.Model;
using Microsoft.Extensions.Logging;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Web;
using System.Xml;

namespace Obnotro.Ihe.Kbs;

public class ListKb : HttpMessageBaseTemplate<KbsListEntry[]>
{
    public ListKb(string assertion, string url, string ssn, ILogger? logger = null) : base("application/soap+xml", logger)
    {
        _data = new Dictionary<string, dynamic?>
        {
            { "messageId", $"urn:uuid:{Guid.NewGuid()}" },
            { "assertion", assertion },
            { "organisationOid", SamlAssertionHelper.GetOrganisationOid(assertion) },
            { "url", url },
            { "personId", HttpUtility.HtmlEncode(Oids.GetCxSvnr(ssn)) }
        };
    }

    protected override StringContent CreateContent(string content)
    {
        var stringContent = base.CreateContent(content);
        stringContent.Headers.ContentType!
            .Parameters
            .Add(new NameValueHeaderValue("action",
                "\"http://docs.oasis-open.org/ws-sx/ws-trust/200512/RST/Validate\""));
        return stringContent;
    }

    public override async Task<ValueOrError<KbsListEntry[]>> AnalyseResponse(HttpResponseMessage response)
    {
        var r = await SoapResponseHelper.Read(response);

        if (r.IsError)
        {
            return r.Error;
        }

        var ret = new List<KbsListEntry>();
        var infos = r.Value.GetElementsByTagName("TR", "urn:tiani-spirit:ts").OfType<XmlElement>();
        foreach (var info in infos)
        {
            // Each field takes the first matching descendant of this TR element. Enum text is
            // parsed ignoring case, and missing or unparsable text gives the enum's default value.
            // A missing TRID or TRStatus gives an empty string.
            var e = new KbsListEntry
            {
                IdentMethod = Enum.TryParse<IdentMethod>(info.GetElementsByTagName("IdentMethod", "urn:tiani-spirit:ts").OfType<XmlElement>().Select(x => x.InnerText).FirstOrDefault(), true, out var im) ? im : default,
                TRType = Enum.TryParse<TRType>(info.GetElementsByTagName("TRType", "urn:tiani-spirit:ts").OfType<XmlElement>().Select(x => x.InnerText).FirstOrDefault(), true, out var tr) ? tr : default,
                TRID = info.GetElementsByTagName("TRID", "urn:tiani-spirit:ts").OfType<XmlElement>().Select(x => x.InnerText).FirstOrDefault() ?? "",
                TRStatus = info.GetElementsByTagName("TRStatus", "urn:tiani-spirit:ts").OfType<XmlElement>().Select(x => x.InnerText).FirstOrDefault() ?? "",
            };
            ret.Add(e);
        }

        if (ret.Count == 0)
        {
            // This check tells a real empty list, a collection element with no children, apart
            // from a reply that lacks the collection or holds something other than TR entries.
            var collection = r.Value.GetElementsByTagName("RequestSecurityTokenResponseCollection", "http://docs.oasis-open.org/ws-sx/ws-trust/200512").OfType<XmlElement>().FirstOrDefault();
            if (collection != null && collection.ChildNodes.Count == 0)
            {
                return Array.Empty<KbsListEntry>();
            }
            return new ErrorResponse("Failed to analyse " + r.Value.OuterXml);
        }

        return ret.ToArray();
    }
}
