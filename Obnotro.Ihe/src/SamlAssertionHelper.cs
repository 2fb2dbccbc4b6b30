/*
 * Pulls a SAML 2.0 assertion out of surrounding text and reads single attribute values from it.
 * GetSaml cuts the assertion out by plain string search. The three fixed-name getters pass their
 * attribute name to GetSamlAttributeValue, which parses the token and queries it by XPath in the
 * SAML assertion namespace. A missing assertion or attribute gives an empty string, not null.
 */
using System.Xml.Linq;
using System.Xml.XPath;

namespace Obnotro.Ihe
{
    public static class SamlAssertionHelper
    {
        private const string nsSaml = "urn:oasis:names:tc:SAML:2.0:assertion";
        private static class SamlAttributeNames
        {
            public static string OrganisationId = "urn:oasis:names:tc:xspa:1.0:subject:organization-id";
            public static string PatientContactDate = "PAT_Kontaktbestaetigung_Zeitpunkt";
            public static string PatientSsn = "PAT_Patientenversicherungsnummer";
        }
        /// <summary>
        /// Returns the text from the first opening tag to the last matching closing tag, both
        /// included, ignoring case, so for "x&lt;saml2:Assertion
        /// ID='a'&gt;..&lt;/saml2:Assertion&gt;y" the x and y are dropped; if either tag is missing
        /// the result is empty.
        /// </summary>
        public static string GetSaml(string content, string tag = "saml2:Assertion")
        {
            int start = content.IndexOf("<" + tag, StringComparison.OrdinalIgnoreCase);
            if (start < 0)
            {
                return string.Empty;
            }
            else
            {
                string result = content.Substring(start);
                int end = result.LastIndexOf("</" + tag + ">", StringComparison.OrdinalIgnoreCase);
                if (end <= 0)
                {
                    return string.Empty;
                }
                else
                {
                    return result.Substring(0, end + ("</" + tag + ">").Length);
                }
            }
        }
        public static string GetPatientSvnr(string samlToken)
        {
            return GetSamlAttributeValue(samlToken, SamlAttributeNames.PatientSsn);
        }
        public static string GetPatientContactDate(string samlToken)
        {
            return GetSamlAttributeValue(samlToken, SamlAttributeNames.PatientContactDate);
        }
        public static string GetOrganisationOid(string samlToken)
        {
            return GetSamlAttributeValue(samlToken, SamlAttributeNames.OrganisationId);
        }
        public static string GetSamlAttributeValue(string samlToken, string name)
        {
            var xml = XDocument.Parse(samlToken);

            var manager = new System.Xml.XmlNamespaceManager(new System.Xml.NameTable());
            manager.AddNamespace("saml2", nsSaml);

            // Only the first AttributeValue of the first Attribute with that Name anywhere in the
            // document is read; token text that is not well-formed XML makes XDocument.Parse
            // throw.
            var val = xml.XPathSelectElement("//saml2:Attribute[@Name='" + name + "']/saml2:AttributeValue", manager);
            return val?.Value ?? string.Empty;
        }
    }
}
