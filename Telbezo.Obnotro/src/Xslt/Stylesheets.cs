using System.Text;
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
            // Written as UTF-8 bytes, so the page's charset says UTF-8 as the callers encode it.
            using var stream = new MemoryStream();
            cda.Transform(document, null, stream);
            return new UTF8Encoding(false).GetString(stream.ToArray()).TrimStart('\uFEFF');
        }
    }
}
