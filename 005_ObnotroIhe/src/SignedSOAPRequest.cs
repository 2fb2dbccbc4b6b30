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
            var nsManager = new XmlNamespaceManager(document.NameTable);
            nsManager.AddNamespace(
                "wsu",
                "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd"
            );
            // The id is inserted inside double quotes, so an id containing a double quote gives an
            // invalid XPath.
            elem = document.SelectSingleNode($"//*[@wsu:Id=\"{idValue}\"]", nsManager) as XmlElement;
            return elem;
        }
    }
}
