/*
 * Certificate-based and password-based WS-Trust token requests for the Idp endpoint.
 * RequestSecurityTokenCert wraps the body it is given in a SOAP 1.2 envelope whose WS-Security
 * header holds a timestamp and the certificate as a BinarySecurityToken. It then signs the
 * timestamp with the certificate's RSA key and points the signature's KeyInfo at that token.
 * CreateContent drives the sequence: CreateSOAPRequest writes the envelope, SignDocument reloads
 * and signs it, and the resulting XML becomes the request content. Both classes read the reply the
 * same way, returning the first SAML 2.0 Assertion or an error.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;

using System.Linq;
using System.Threading.Tasks;


namespace Obnotro.Ihe.Idp
{
    /// <summary>
    /// Dealing with imprecise specifications:
    /// 
    /// https://gemspec.gematik.de/downloads/gemSpec/gemSpec_IDP_Frontend/gemSpec_IDP_Frontend_V3.6.4.pdf#%5B%7B%22num%22%3A417%2C%22gen%22%3A0%7D%2C%7B%22name%22%3A%22XYZ%22%7D%2C-208%2C561%2C0%5D
    /// http://docs.oasis-open.org/ws-sx/ws-trust/200512
    /// </summary>
    public class RequestSecurityTokenCert : HttpMessageBaseTemplate<string>
    {
        /// <summary>
        /// Kept from the constructor for CreateContent, which needs it to embed the certificate and
        /// to sign with its private key.
        /// </summary>
        private readonly X509Certificate2 _cert;

        public RequestSecurityTokenCert(string url, X509Certificate2 cert, string username, ObnotroRolle role, string purposeOfUse = "99-101") : base("application/soap+xml")
        {
            // Unlike the other templates, _data has no messageId; CreateSOAPRequest writes its own
            // MessageID into the header. The role is stored as its number.
            _data = new Dictionary<string, object>
            {
                ["url"] = url,
                ["username"] = username,
                ["role"] = (int) role,
                ["purposeofuse"] = purposeOfUse,
            };
            _cert = cert;
        }

        protected override StringContent CreateContent(string content)
        {
            // Builds the content itself instead of calling base.CreateContent, because the body
            // text must be wrapped and signed first; StringContent adds charset utf-8 to
            // _contentType.
            var c = new StringContent(CreateSOAPRequest(content, _cert), Encoding.UTF8, _contentType);
            var h = c.Headers.ContentType;
            // If there is no Content-Type header, the action parameter is skipped and the content
            // is returned as it is.
            if (h is null) return c;
            h.Parameters.Add(new System.Net.Http.Headers.NameValueHeaderValue("action", "\"http://docs.oasis-open.org/ws-sx/ws-trust/200512/RST/Issue\""));

            return c;
        }


        static string CreateSOAPRequest(string body, X509Certificate2 certificate)
        {
            // Shared by the BinarySecurityToken's wsu:Id and the URI of the SecurityTokenReference
            // added in SignDocument, as "uuid-<guid>-1" and "#uuid-<guid>-1"; the two must stay
            // equal.
            var correlationId = string.Format("uuid-{0}-1", Guid.NewGuid());
            // Disposing the writer closes this stream, and MemoryStream.ToArray in SignDocument
            // still works on a closed stream.
            using var stream = new MemoryStream();

            // UTF-8 without a byte order mark, so the bytes decoded in SignDocument begin directly
            // with the XML declaration.
            Encoding encoding = new UTF8Encoding(false);
            using (XmlTextWriter writer = new XmlTextWriter(stream, encoding))
            {
                var now = DateTime.UtcNow;
                // Note: .Net creaters far too many ms in toString
                var isoCreatedTime = now.ToString("o").Substring(0, 23) + "Z";
                // Expires is five minutes after Created and is trimmed the same way.
                var isoExpiresTime = now.AddMinutes(5).ToString("o").Substring(0, 23) + "Z";

                writer.WriteStartDocument();

                writer.WriteStartElement("soap", "Envelope", "http://www.w3.org/2003/05/soap-envelope");
                // The prefixes are declared once on the envelope; later calls that pass a null
                // namespace with these prefixes resolve against these declarations.
                writer.WriteAttributeString("xmlns", "wsa", null, "http://www.w3.org/2005/08/addressing");
                writer.WriteAttributeString("xmlns", "wsu", null, "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd");
                writer.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
                writer.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                {
                    writer.WriteStartElement("soap", "Header", null);

                    writer.WriteStartElement("wsse", "Security", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd");
                    {
                        writer.WriteStartElement("wsu", "Timestamp", null);
                        // The Id "_0" is the target of the signature reference "#_0" in
                        // SignDocument, so the two must change together.
                        writer.WriteAttributeString("wsu", "Id", null, "_0");
                        writer.WriteElementString("wsu", "Created", null, isoCreatedTime);
                        writer.WriteElementString("wsu", "Expires", null, isoExpiresTime);
                        writer.WriteEndElement();

                        // A bare GUID, new on each call, not in the urn:uuid: form that the other
                        // templates use.
                        writer.WriteElementString("wsa", "MessageID", null, $"{Guid.NewGuid()}");

                        writer.WriteStartElement("wsse", "BinarySecurityToken", null);
                        writer.WriteAttributeString("wsu", "Id", null, correlationId);
                        writer.WriteAttributeString("ValueType", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-x509-token-profile-1.0#X509v3");
                        writer.WriteAttributeString("EncodingType", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-soap-message-security-1.0#Base64Binary");

                        // Only the certificate's DER bytes go into the token, not its private key.
                        var data = certificate.GetRawCertData();

                        writer.WriteBase64(data, 0, data.Length);
                        writer.WriteEndElement();

                    }
                    writer.WriteEndElement();

                    writer.WriteEndElement();

                    writer.WriteStartElement("soap", "Body", null);
                    // Written unescaped, so body must be well-formed XML; otherwise LoadXml in
                    // SignDocument throws.
                    writer.WriteRaw(body);
                    writer.WriteEndElement();

                    writer.WriteEndElement();

                }
            }

            return SignDocument(certificate, stream, correlationId).OuterXml;
        }

        static XmlDocument SignDocument(X509Certificate2 certificate, MemoryStream stream, string correlationId)
        {
            var str = Encoding.UTF8.GetString(stream.ToArray());

            // PreserveWhitespace keeps the text exactly as written, so the Timestamp is serialized
            // with the same whitespace that was digested.
            XmlDocument document = new XmlDocument()
            {
                PreserveWhitespace = true
            };

            document.LoadXml(str);

            SignedSOAPRequest signedRequest = new SignedSOAPRequest(document);
            #pragma warning disable CA1416 // This call site is reachable on all platforms. 'RSACertificateExtensions.GetRSAPrivateKey(X509Certificate2)' is unsupported on: 'maccatalyst' 13.1 and later, 'ios' 8.0 and later, 'tvos' 9.0 and later
            // The certificate must carry an RSA private key; without one this is null and
            // ComputeSignature below fails.
            var sk = certificate.GetRSAPrivateKey();
            #pragma warning restore CA1416 // This call site is reachable on all platforms. 'RSACertificateExtensions.GetRSAPrivateKey(X509Certificate2)' is unsupported on: 'maccatalyst' 13.1 and later, 'ios' 8.0 and later, 'tvos' 9.0 and later
            signedRequest.SigningKey = sk;
            if (signedRequest.SignedInfo != null)
            {
                // Exclusive canonicalization with RSA-SHA1 for the signature, and SHA-1 for the
                // reference digest below.
                signedRequest.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigExcC14NTransformUrl;
                signedRequest.SignedInfo.SignatureMethod = SignedXml.XmlDsigRSASHA1Url;
            }

            // This X509Data KeyInfo is later emptied and replaced by a reference to the
            // BinarySecurityToken, so the certificate is not carried twice.
            KeyInfo keyInfo = new KeyInfo();
            KeyInfoX509Data keyInfoData = new KeyInfoX509Data(certificate);
            keyInfo.AddClause(keyInfoData);
            signedRequest.KeyInfo = keyInfo;

            Reference reference = new Reference();
            // Only the Timestamp is signed; the body and the token are not covered by this
            // reference.
            reference.Uri = "#_0";
            XmlDsigExcC14NTransform transform = new XmlDsigExcC14NTransform();

            reference.AddTransform(transform);
            reference.DigestMethod = SignedXml.XmlDsigSHA1Url;

            signedRequest.AddReference(reference);
            signedRequest.ComputeSignature();

            var xmlDigitalSignature = signedRequest.GetXml();
            XmlNode? keyInfoNode = null;
            for (int i = 0; i < xmlDigitalSignature.ChildNodes.Count; i++)
            {
                if (xmlDigitalSignature.ChildNodes[i]?.Name == "KeyInfo")
                {
                    keyInfoNode = xmlDigitalSignature.ChildNodes[i];
                    break;
                }
            }

            // Editing KeyInfo after ComputeSignature does not invalidate the signature, because
            // KeyInfo is not part of the signed SignedInfo.
            if (keyInfoNode != null)
                keyInfoNode.RemoveAll();

            var securityTokenReferenceElement = document.CreateElement("wsse", "SecurityTokenReference", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd");
            var referenceElement = document.CreateElement("wsse", "Reference", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd");
            referenceElement.SetAttribute("ValueType", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-x509-token-profile-1.0#X509v3");
            // Points at the BinarySecurityToken through the shared correlationId, so the receiver
            // finds the certificate inside the header.
            referenceElement.SetAttribute("URI", "#" + correlationId);

            securityTokenReferenceElement.AppendChild(referenceElement);
            // If no KeyInfo child was found, the reference is dropped and the signature goes out
            // without it.
            if (keyInfoNode != null) keyInfoNode.AppendChild(securityTokenReferenceElement);

            var nsmgr = new XmlNamespaceManager(document.NameTable);
            nsmgr.AddNamespace("wsse", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd");
            nsmgr.AddNamespace("soap", "http://www.w3.org/2003/05/soap-envelope");

            // The signature is appended as the last child of wsse:Security, after the Timestamp
            // and the token; if the path does not match, the document is returned unsigned.
            var securityNode = document.SelectSingleNode("/soap:Envelope/soap:Header/wsse:Security", nsmgr);
            if (securityNode != null) securityNode.AppendChild(xmlDigitalSignature);

            return document;
        }

        public async override Task<ValueOrError<string>> AnalyseResponse(HttpResponseMessage response)
        {
            var r = await SoapResponseHelper.Read(response);
            if (r.IsError) return r.Error;

            // Takes the first SAML 2.0 Assertion anywhere in the reply and returns the whole
            // element via OuterXml; if none is found, the result is an error with the full
            // response XML.
            var assertionNode = r.Value!.GetElementsByTagName("Assertion", "urn:oasis:names:tc:SAML:2.0:assertion").Cast<XmlElement>().FirstOrDefault();
            if (assertionNode == null) return new ErrorResponse("failed to get assertion: " + r.Value.OuterXml);

            return assertionNode.OuterXml;
        }
    }

    /// <summary>
    /// Password variant: _data holds a urn:uuid message id, the URL and the credentials, and the
    /// response is read exactly as in RequestSecurityTokenCert.
    /// </summary>
    public class RequestSecurityTokenPwd : HttpMessageBaseTemplate<string>
    {
        public RequestSecurityTokenPwd(string url, string username, string password) : base("application/soap+xml")
        {
            _data = new Dictionary<string, object>
            {
                ["messageId"] = $"urn:uuid:{Guid.NewGuid()}",
                ["url"] = url,
                ["username"] = username,
                ["password"] = password,
            };
        }

        public async override Task<ValueOrError<string>> AnalyseResponse(HttpResponseMessage response)
        {
            var r = await SoapResponseHelper.Read(response);
            if (r.IsError) return r.Error;

            var assertionNode = r.Value!.GetElementsByTagName("Assertion", "urn:oasis:names:tc:SAML:2.0:assertion").Cast<XmlElement>().FirstOrDefault();
            if (assertionNode == null) return new ErrorResponse("failed to get assertion: " + r.Value.OuterXml);

            return assertionNode.OuterXml;
        }
    }
}
