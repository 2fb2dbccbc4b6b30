/*
 * Registry stored query templates and their response parsing. AdhocQueryRequestBase adds the
 * stored-query action to the Content-Type and turns each rim ExtrinsicObject in the reply into a
 * DocumentMetadata, using the two static helpers to shorten the author fields.
 * AdhocQueryRequest_Befunde only supplies the data for a query about one patient.
 */
using Obnotro.Ihe.Iti18.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Obnotro.Ihe.Iti18
{
    public abstract class AdhocQueryRequestBase : HttpMessageBaseTemplate<DocumentMetadata[]>
    {
        protected AdhocQueryRequestBase(string contentType) : base(contentType, default) { }

        protected override StringContent CreateContent(string content)
        {
            var c = base.CreateContent(content);
            c.Headers.ContentType.Parameters.Add(new("action", "\"urn:ihe:iti:2007:RegistryStoredQuery\""));
            return c;
        }

        public async override Task<ValueOrError<DocumentMetadata[]>> AnalyseResponse(HttpResponseMessage response)
        {
            var r = await SoapResponseHelper.Read(response);
            if (r.IsError) return r.Error;

            var documents = new List<DocumentMetadata>();
            var m = new XmlNamespaceManager(r.Value!.NameTable);
            m.AddNamespace("ns3", "urn:oasis:names:tc:ebxml-regrep:xsd:rim:3.0");

            // GetElementsByTagName searches the whole reply; the XPath expressions then run
            // relative to each ExtrinsicObject, with the ns3 prefix bound above.
            foreach (var doc in r.Value.GetElementsByTagName("ExtrinsicObject", "urn:oasis:names:tc:ebxml-regrep:xsd:rim:3.0").OfType<XmlElement>())
            {
                // Missing values become empty strings, since GetAttribute returns "" for an absent
                // attribute. creationTime must be exactly 14 digits in yyyyMMddHHmmss form, so a
                // missing slot or a date-only value of 8 digits gives DateTime.MinValue.
                var dm = new DocumentMetadata
                {
                    Name = doc.SelectSingleNode("./ns3:Name/ns3:LocalizedString/@value", m)?.InnerText ?? string.Empty,

                    AuthorInstitution = FormatAuthorInstitution(doc.SelectSingleNode("./ns3:Classification[@classificationScheme='urn:uuid:93606bcf-9494-43ec-9b4e-a7748d1a838d']/ns3:Slot[@name='authorInstitution']/ns3:ValueList/ns3:Value", m)?.InnerText),
                    AuthorPerson = FormatAuthorPerson(doc.SelectSingleNode("./ns3:Classification[@classificationScheme='urn:uuid:93606bcf-9494-43ec-9b4e-a7748d1a838d']/ns3:Slot[@name='authorPerson']/ns3:ValueList/ns3:Value", m)?.InnerText),
                    CreationTime = DateTime.TryParseExact(doc.SelectSingleNode("./ns3:Slot[@name='creationTime']", m)?.InnerText, "yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var creationTime) ? creationTime : DateTime.MinValue,
                    EntryUUID = doc.GetAttribute("id"),
                    HomeCommunityId = doc.GetAttribute("home"),
                    RepositoryUniqueId = doc.SelectSingleNode("./ns3:Slot[@name='repositoryUniqueId']", m)?.InnerText ?? string.Empty,
                    DocumentUniqueId = doc.SelectSingleNode("./ns3:ExternalIdentifier[@identificationScheme='urn:uuid:2e82c1f6-a085-4c72-9da3-8640a32e42ab']/@value", m)?.InnerText ?? string.Empty,
                    MimeType = doc.GetAttribute("mimeType")
                };

                documents.Add(dm);
            }

            // Errors are reported only when nothing was found: a reply with both documents and a
            // RegistryErrorList still returns the documents, and a reply with neither returns an
            // empty array.
            if (documents.Count == 0)
            {
                var ns = "urn:oasis:names:tc:ebxml-regrep:xsd:rs:3.0";
                if (r.Value.GetElementsByTagName("RegistryErrorList", ns).OfType<XmlElement>().FirstOrDefault() is { } err)
                    return new ErrorResponse(err.InnerXml);
            }

            return documents.ToArray();
        }

        /// <summary>
        /// Keeps the text before the first "^^^^", so "Org^^^^^^^^^X" gives "Org"; without that
        /// marker the value is returned unchanged, and null or empty gives "".
        /// </summary>
        public static string FormatAuthorInstitution(string? value)
        {
            if (string.IsNullOrEmpty(value)) return string.Empty;
            var index = value.IndexOf("^^^^");
            if (index == -1) return value;
            return value[..index];
        }

        /// <summary>
        /// Drops the first '^' component and joins up to the next five non-empty ones with spaces,
        /// so "ID^Last^First^^^Title" gives "Last First Title". From the seventh component on, the
        /// rest is ignored, and a value without '^' is returned unchanged.
        /// </summary>
        public static string FormatAuthorPerson(string? value)
        {
            if (string.IsNullOrEmpty(value)) return string.Empty;
            var p = value.Split('^', StringSplitOptions.None);
            if (p.Length < 2) return value;
            var f = p.Length < 7 ? p[1..] : p[1..6];
            return string.Join(" ", f.Where(x => !string.IsNullOrEmpty(x)));
        }
    }

    public class AdhocQueryRequest_Befunde : AdhocQueryRequestBase
    {
        public AdhocQueryRequest_Befunde(string assertion, string url, string ssn) : base("application/soap+xml")
        {
            // patientId is the formatted id from Oids.GetCxSvnr, HTML-encoded so that characters
            // such as '&' or '<' come out as entities.
            _data = new Dictionary<string, object>
            {
                // NOTE: busted uses 5 segments, but no 6th segment => we use uuid for messageId to satisfy busted/.NET
                ["messageId"] = $"urn:uuid:{Guid.NewGuid()}",
                ["assertion"] = assertion,
                ["url"] = url,
                ["patientId"] = System.Web.HttpUtility.HtmlEncode(Oids.GetCxSvnr(ssn)),
            };
        }
    }
}
