/*
 * Builds the PRPA_IN201305UV02 patient query for a social security number and turns the SOAP reply
 * into a Person. The constructor stores a fresh message id, the UTC creation time, the url, the
 * assertion and the ssn in _data for the base template. CreateContent adds the SOAP action to the
 * content type. AnalyseResponse reads the reply through SoapResponseHelper and maps only the first
 * patient element.
 */
using Microsoft.Extensions.Logging;
using System.Net.Http.Headers;
using System.Xml;

namespace Obnotro.Ihe.Pdq;

public class PRPA_IN201305UV02_SSN : HttpMessageBaseTemplate<Model.Person>
{
    public PRPA_IN201305UV02_SSN(
        string url,
        string assertion,
        string ssn,
        ILogger? logger = null)
        : base("application/soap+xml", logger)
    {
        // The GUID and timestamp are taken once per instance, so each object stands for one
        // message. creationTime is 14 digits with no separators.
        _data = new Dictionary<string, object>
        {
            { "messageId", $"urn:uuid:{Guid.NewGuid()}" },
            { "creationTime", DateTime.UtcNow.ToString("yyyyMMddHHmmss") },
            { "url", url },
            { "assertion", assertion },
            { "ssn", ssn }
        };
    }

    protected override StringContent CreateContent(string content)
    {
        var httpContent = base.CreateContent(content);
        // The quotes are part of the parameter value, so the header ends in
        // action="urn:hl7-org:v3:PRPA_IN201305UV02".
        httpContent.Headers.ContentType!.Parameters.Add(new NameValueHeaderValue("action", "\"urn:hl7-org:v3:PRPA_IN201305UV02\""));

        return httpContent;
    }

    public override async Task<ValueOrError<Model.Person?>> AnalyseResponse(HttpResponseMessage response)
    {
        // A reply that SoapResponseHelper cannot read ends here with its error.
        var responseContent = await SoapResponseHelper.Read(response, _logger);
        if (responseContent.IsError)
        {
            return responseContent.Error;
        }

        Model.Person? person = null;
        XmlElement? addr = null;
        // Tag names are matched anywhere in the document. The body ends in break, so only the
        // first patient element is used and any later ones are ignored.
        foreach (XmlElement patient in responseContent.Value.GetElementsByTagName("patient").OfType<XmlElement>())
        {
            if (person == null)
            {
                // Each field takes the text of the first matching descendant, or empty when there
                // is none. birthTime must be exactly 8 digits in yyyyMMdd form, so a value that
                // also carries time digits fails the parse and gives null.
                person = new()
                {
                    FamilyName = patient.GetElementsByTagName("family")[0]?.InnerText ?? string.Empty,
                    GivenName = patient.GetElementsByTagName("given")[0]?.InnerText ?? string.Empty,
                    Prefix = patient.GetElementsByTagName("prefix")[0]?.InnerText ?? string.Empty,
                    Suffix = patient.GetElementsByTagName("suffix")[0]?.InnerText ?? string.Empty,
                    BirthDate = DateTime.TryParseExact(patient.GetElementsByTagName("birthTime")[0]?.InnerText, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var dt) ? dt : null
                };
            }

            if (addr == null)
            {
                // Only the first addr element under the patient is read. When there is none, all
                // address fields stay empty.
                addr = patient.GetElementsByTagName("addr")[0] as XmlElement;
                if (addr != null)
                {
                    person.Street = addr?.GetElementsByTagName("streetName")[0]?.InnerText ?? string.Empty;
                    person.HouseNumber = addr?.GetElementsByTagName("houseNumberNumeric")[0]?.InnerText ?? string.Empty;
                    person.PostalCode = addr?.GetElementsByTagName("postalCode")[0]?.InnerText ?? string.Empty;
                    person.City = addr?.GetElementsByTagName("city")[0]?.InnerText ?? string.Empty;
                    person.Country = addr?.GetElementsByTagName("country")[0]?.InnerText ?? string.Empty;
                }
            }

            // Only direct child id elements of patient are taken, with the name compared
            // case-insensitively. TryAdd keeps the first extension for a root, so a duplicate root
            // does not throw.
            foreach (var id in patient.ChildNodes.OfType<XmlElement>().Where(x => string.Equals("id", x.Name, StringComparison.OrdinalIgnoreCase)))
            {
                person.Ids.TryAdd(id.GetAttribute("root"), id.GetAttribute("extension"));
            }

            // Each asOtherIDs element adds its first id. A root already taken from the patient's
            // own ids keeps its earlier value.
            foreach (var i in patient.GetElementsByTagName("asOtherIDs"))
            {
                if ((i as XmlElement)!.GetElementsByTagName("id")[0] is XmlElement id)
                {
                    person.Ids.TryAdd(id.GetAttribute("root"), id.GetAttribute("extension"));
                }
            }

            break;
        }

        // When the reply has no patient element, an error is returned instead of a null Person.
        if (person == null)
        {
            return new ErrorResponse("No patient found!");
        }

        return person;
    }
}
