/*
 * Two WS-Trust issue-request templates over SOAP 1.2 that share one shape. Each constructor fills
 * _data with a fresh urn:uuid message id, the incoming assertion, a number and the target URL.
 * CreateContent marks the request as an RST Issue through the Content-Type action parameter, and
 * AnalyseResponse returns the contents of the first RequestedSecurityToken element.
 * RequestSecurityToken_Context sends a context number, while RequestSecurityToken_HCP sends the
 * role as its integer value.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Obnotro.Ihe.Ets
{
    /// <summary>
    /// Dealing with imprecise specifications:
    /// 
    /// https://gemspec.gematik.de/downloads/gemSpec/gemSpec_IDP_Frontend/gemSpec_IDP_Frontend_V3.6.4.pdf#%5B%7B%22num%22%3A417%2C%22gen%22%3A0%7D%2C%7B%22name%22%3A%22XYZ%22%7D%2C-208%2C561%2C0%5D
    /// http://docs.oasis-open.org/ws-sx/ws-trust/200512
    /// </summary>
    public class RequestSecurityToken_Context : HttpMessageBaseTemplate<string>
    {
        public RequestSecurityToken_Context(string assertion, int context, string url) : base("application/soap+xml")
        {
            _data = new Dictionary<string, object>
            {
                // NOTE: busted uses 5 segments, but no 6th segment => we use uuid for messageId to satisfy busted/.NET
                ["messageId"] = $"urn:uuid:{Guid.NewGuid()}",
                ["assertion"] = assertion,
                ["context"] = context,
                ["url"] = url,
            };
        }

        protected override StringContent CreateContent(string content)
        {
            var c = base.CreateContent(content);
            // SOAP 1.2 has no SOAPAction header; the action travels as a quoted Content-Type
            // parameter, which is why the value contains escaped quotes.
            c.Headers.ContentType.Parameters.Add(new("action", "\"http://docs.oasis-open.org/ws-sx/ws-trust/200512/RST/Issue\""));

            return c;
        }

        public async override Task<ValueOrError<string>> AnalyseResponse(HttpResponseMessage response)
        {
            var r = await SoapResponseHelper.Read(response);
            if (r.IsError) return r.Error;

            // The XmlNodeList indexer gives null when the list is empty, so a missing element
            // falls through to string.Empty; InnerXml drops the RequestedSecurityToken wrapper and
            // keeps only the token inside it.
            var assertion = r.Value!.GetElementsByTagName("RequestedSecurityToken", "http://docs.oasis-open.org/ws-sx/ws-trust/200512")?[0]?.InnerXml ?? string.Empty;
            // An empty or missing token turns into an error that holds the full response XML.
            if (string.IsNullOrEmpty(assertion)) return new ErrorResponse("no saml found: " + r.Value.OuterXml);

            return assertion;
        }
    }

    public class RequestSecurityToken_HCP : HttpMessageBaseTemplate<string>
    {
        public RequestSecurityToken_HCP(string assertion, ObnotroRolle role, string url) : base("application/soap+xml")
        {
            // The role is stored as its enum number; for example, ObnotroRolle.Pflege becomes 703.
            _data = new Dictionary<string, object>
            {
                // NOTE: busted uses 5 segments, but no 6th segment => we use uuid for messageId to satisfy busted/.NET
                ["messageId"] = $"urn:uuid:{Guid.NewGuid()}",
                ["assertion"] = assertion,
                ["role"] = (int) role,
                ["url"] = url,
            };
        }

        protected override StringContent CreateContent(string content)
        {
            var c = base.CreateContent(content);
            c.Headers.ContentType.Parameters.Add(new("action", "\"http://docs.oasis-open.org/ws-sx/ws-trust/200512/RST/Issue\""));

            return c;
        }

        public override HttpRequestMessage GetHttpRequestMessage(string? uri = null)
        {
            return base.GetHttpRequestMessage(uri);
        }
        public async override Task<ValueOrError<string>> AnalyseResponse(HttpResponseMessage response)
        {
            var r = await SoapResponseHelper.Read(response);
            if (r.IsError) return r.Error;

            var assertion = r.Value!.GetElementsByTagName("RequestedSecurityToken", "http://docs.oasis-open.org/ws-sx/ws-trust/200512")?[0]?.InnerXml ?? string.Empty;
            if (string.IsNullOrEmpty(assertion)) return new ErrorResponse("no saml found: " + r.Value.OuterXml);

            return assertion;
        }
    }
}
