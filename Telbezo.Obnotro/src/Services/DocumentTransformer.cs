/*
 * Converts a document between MIME types and returns either the bytes or an error. XML input
 * becomes HTML through the injected stylesheets, or PDF through DocumentPdfRenderer.
 */
using Obnotro.Ihe;
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Xml.XPath;
using Telbezo.Obnotro.Xslt;

namespace Telbezo.Obnotro.Services
{
    public class DocumentTransformer
    {
        Stylesheets _stylesheets;
        DocumentPdfRenderer _pdfRenderer;

        public DocumentTransformer(Stylesheets stylesheets, DocumentPdfRenderer pdfRenderer)
        {
            _stylesheets = stylesheets;
            _pdfRenderer = pdfRenderer;
        }

        public async Task<ValueOrError<byte[]>> Transform(byte[] document, string mimeTypeFrom, string mimeTypeTo)
        {
            // MIME types are lowercased and null becomes empty, so "TEXT/XML" and a missing type
            // both match the XML cases below.
            mimeTypeFrom = mimeTypeFrom?.ToLower() ?? String.Empty;
            mimeTypeTo = mimeTypeTo?.ToLower() ?? String.Empty;

            switch (mimeTypeFrom)
            {
                case "" or "text/xml":
                    switch (mimeTypeTo)
                    {
                        // An empty target means HTML. The stylesheet output string is returned as
                        // UTF-8 bytes, and a parse or transform exception becomes an
                        // ErrorResponse.
                        case "" or "text/html":

                            try
                            {
                                using MemoryStream mem = new MemoryStream(document);

                                var xPathDocument = new XPathDocument(mem);
                                var result = this._stylesheets.Transform(xPathDocument);
                                return  Encoding.UTF8.GetBytes(result);
                            }
                            catch (Exception ex)
                            {
                                return new ErrorResponse(ex.Message);
                            }

                        case "application/pdf":

                            // RenderPdf blocks until the external process exits, so it runs on a
                            // separate task instead of the caller's thread.
                            return await Task.Factory.StartNew(() =>
                            {
                                return _pdfRenderer.RenderPdf(document);
                            });
                    }
                    break;
            }

            // Reached for any other source type, and for an XML source with an unsupported target,
            // which leaves the inner switch through the break.
            return new ErrorResponse($"Transformation '{mimeTypeFrom}' -> '{mimeTypeTo}' not supported");
        }
    }
}
