using System.Security.Cryptography.Xml;
using System.Xml;

namespace Obnotro.Ihe
{
    public class SignedSOAPRequest : SignedXml
    {
        public SignedSOAPRequest(XmlDocument xml)
            : base(xml)
        {
        }

        /// <summary>
        /// Looks up the standard Id attributes first, then the WS-Security wsu:Id, so signature
        /// references to SOAP header and body parts resolve.
        /// </summary>
        public override XmlElement? GetIdElement(XmlDocument? document, string idValue)
        {
            if (document == null)
            {
                return null;
            }

            // First try the default GetIdElement
            var elem = base.GetIdElement(document, idValue);
            if (elem is not null)
            {
                return elem;
            }

            // If not found, try the wsu:Id
            const string wsu = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";
            var nsManager = new XmlNamespaceManager(document.NameTable);
            nsManager.AddNamespace(
                "wsu",
                wsu
            );
            // The id is compared as a value, not put into the XPath, and an id that more than one
            // element carries resolves to none.
            var matches = document.SelectNodes("//*[@wsu:Id]", nsManager)!.OfType<XmlElement>()
                .Where(x => x.GetAttribute("Id", wsu) == idValue).ToList();
            return matches.Count == 1 ? matches[0] : null;
        }
    }
}
