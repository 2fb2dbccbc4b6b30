/*
 * Turns an HTTP response, or its body, into a parsed XmlDocument or into an ErrorResponse saying
 * why it cannot be used. The response overload rejects any status but 200 before reading the body.
 * It then hands the text to the string overload, which parses it and checks for a SOAP 1.2 Fault.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Xml;

using Microsoft.Extensions.Logging;

namespace Obnotro.Ihe
{
    public static class SoapResponseHelper
    {
        public static async Task<ValueOrError<XmlDocument>> Read(HttpResponseMessage response, ILogger? logger = null)
        {
            if (response.StatusCode != HttpStatusCode.OK)
            {
                return new ErrorResponse($"Got StatusCode '{response.StatusCode}'");
            }

            var content = await response.Content.ReadAsStringAsync();
            return Read(content, logger);
        }
        public static ValueOrError<XmlDocument> Read(string content, ILogger? logger = null)
        {
            if (string.IsNullOrEmpty(content))
            {
                return new ErrorResponse("Kein Inhalt");
            }
            var xml = new XmlDocument();
            try
            {
                // A parse failure is not thrown: the raw content is logged at debug level and the
                // full exception text becomes the error.
                xml.LoadXml(content);
            }
            catch (Exception ex)
            {
                logger?.LogDebug("xmlContent: {content}", content);
                logger?.LogError(ex, nameof(SoapResponseHelper));
                return new ErrorResponse(ex.ToString());
            }

            // Only a Fault in the SOAP 1.2 envelope namespace counts, and the first one found
            // anywhere in the document decides the result.
            var soapFault = xml
                .GetElementsByTagName("Fault", "http://www.w3.org/2003/05/soap-envelope")
                .OfType<XmlElement>().FirstOrDefault();
            if (soapFault is not null)
            {
                // All Text elements inside the fault are joined with commas, so texts "A" and "B"
                // give the error "A,B"; if there are none, the fault's whole XML becomes the
                // error.
                var error = string.Join(",", soapFault
                    .GetElementsByTagName("Text", "http://www.w3.org/2003/05/soap-envelope")
                    .OfType<XmlElement>()
                    .Select(x => x.InnerText));
                if (!string.IsNullOrEmpty(error))
                {
                    logger?.LogDebug(nameof(SoapResponseHelper) + ": found error {error}", error);
                    return new ErrorResponse(error);
                }
                else
                {
                     logger?.LogDebug(nameof(SoapResponseHelper) + ": found error 2 {error}", soapFault.OuterXml);
                     return new ErrorResponse(soapFault.OuterXml);
                }
            }

            return xml;
        }
    }
}
