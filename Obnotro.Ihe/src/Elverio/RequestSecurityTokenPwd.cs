/*
 * Request template for a password-based security token: the constructor stores the message id,
 * endpoint URL and credentials in _data, and AnalyseResponse reads the SOAP reply and pulls out a
 * SAML 2.0 assertion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;

namespace Obnotro.Ihe.Elverio
{
    /// <summary>
    /// Dealing with imprecise specifications:
    /// 
    /// https://gemspec.gematik.de/downloads/gemSpec/gemSpec_IDP_Frontend/gemSpec_IDP_Frontend_V3.6.4.pdf#%5B%7B%22num%22%3A417%2C%22gen%22%3A0%7D%2C%7B%22name%22%3A%22XYZ%22%7D%2C-208%2C561%2C0%5D
    /// http://docs.oasis-open.org/ws-sx/ws-trust/200512
    /// </summary>
    public class RequestSecurityTokenPwd : HttpMessageBaseTemplate<string>
    {
        public RequestSecurityTokenPwd(string url, string username, string password) : base("application/soap+xml")
        {
            _data = new Dictionary<string, object>
            {
                // NOTE: busted uses 5 segments, but no 6th segment => we use uuid for messageId to satisfy busted/.NET
                ["messageId"] = $"urn:uuid:{Guid.NewGuid()}",
                ["url"] = url,
                ["username"] = username,
                ["password"] = password,
            };

            throw new NotImplementedException("todo: \r\nDas ist noch nicht fertig! Kommt aus dem ObnotroAddendum (copy & paste aus PDF, war nicht sauber enthält vermutlich noch formale und inhaltliche Fehler!). \r\nBesser wäre andere Quelle\r\nBesser wäre Cert statt Username+Passwort!");

        }

        public async override Task<ValueOrError<string>> AnalyseResponse(HttpResponseMessage response)
        {
            var r = await SoapResponseHelper.Read(response);
            if (r.IsError) return r.Error;

            // Searches the whole response, not just the body, and takes the first Assertion in
            // document order; OuterXml returns the Assertion element itself rather than only its
            // children.
            var assertionNode = r.Value!.GetElementsByTagName("Assertion", "urn:oasis:names:tc:SAML:2.0:assertion").Cast<XmlElement>().FirstOrDefault();
            // A reply without an assertion becomes an error that carries the full response XML, so
            // the caller can see what the server sent instead.
            if (assertionNode == null) return new ErrorResponse("failed to get assertion: " + r.Value.OuterXml);

            return assertionNode.OuterXml;
        }
    }
}
