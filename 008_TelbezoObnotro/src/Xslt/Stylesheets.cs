using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace Telbezo.Obnotro.Xslt
{
    /// <summary>
    /// Renders a CDA document as HTML through the embedded stylesheet Cda.xsl.
    /// </summary>
    public class Stylesheets
    {
        private readonly XslCompiledTransform cda = new XslCompiledTransform();

        public Stylesheets()
        {
            using var stream = typeof(Stylesheets).Assembly.GetManifestResourceStream("Telbezo.Obnotro.Xslt.Cda.xsl");
            using var reader = XmlReader.Create(stream);
            cda.Load(reader);
        }

        public string Transform(XPathDocument document)
        {
            using var writer = new StringWriter();
            cda.Transform(document, null, writer);
            return writer.ToString();
        }
    }
}
