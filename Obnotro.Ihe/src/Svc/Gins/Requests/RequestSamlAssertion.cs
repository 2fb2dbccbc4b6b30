/*
 * Builds the STS request for a SAML assertion tied to an open dialog and extracts the assertion
 * from the SOAP reply. The constructor builds the ticket subject from vpnr and the user's name.
 * AnalyseResponse leaves status and fault handling to SoapResponseHelper.
 */
using System.Linq;
using System.Net.Http;
using System.Security;

namespace Obnotro.Ihe.Svc.Gins.Requests
{
    public class RequestSamlAssertion : HttpMessageBaseTemplate<string>
    {
        public RequestSamlAssertion(string dialogId, AuthUser user, string vpnr)
            : base("text/xml")
        {
            // "&amp;" is written pre-escaped because the subject goes into XML unescaped; the
            // GDAMA part is built by EncodedUser.
            var ticketSubject = $"http://ns.svc.co.at/sts/obnotro-auth_1.0/Vertragspartner?VPNR={SecurityElement.Escape(vpnr)}&amp;GDAMA={SecurityElement.Escape(EncodedUser(user))}";
            _data = new Dictionary<string, object>
            {
                { nameof(dialogId), dialogId },
                { nameof(ticketSubject), ticketSubject }
            };
        }
        /// <summary>
        /// Trims surname and given name, drops the empty ones, joins the rest with "+" and encodes
        /// inner spaces as %20. For example, " Van Berg " and "Anna" give "Van%20Berg+Anna", and
        /// two missing names give an empty string.
        /// </summary>
        public static string EncodedUser(AuthUser user)
        {
            return string.Join(
                "+",
                new string[] { user.Surname, user.Givenname }.Select(x => x?.Trim()).Where(x => !string.IsNullOrEmpty(x))
                ).Replace(" ", "%20");
        }

        public override async Task<ValueOrError<string>> AnalyseResponse(HttpResponseMessage response)
        {
            var ticketResult = await SoapResponseHelper.Read(response);
            if(ticketResult.IsError)
            {
                return ticketResult.Error;
            }
            // The assertion arrives as text inside the first samlTicket element; if that element
            // is missing, the null-conditional chain gives an empty string and so the error below.
            var samlToken = ticketResult.Value.GetElementsByTagName("samlTicket")?[0]?.InnerText ?? string.Empty;
            if (string.IsNullOrEmpty(samlToken))
            {
                return new ErrorResponse("no saml found: " + ticketResult.Value.OuterXml);
            }
            var index = samlToken.IndexOf("<saml2:Assertion");
            if (index < 0)
            {
                return new ErrorResponse("no saml found: " + ticketResult.Value.OuterXml);
            }
            // Everything before "<saml2:Assertion" is dropped, while any text after the assertion
            // is kept.
            return samlToken.Substring(index);

        }
    }
}
