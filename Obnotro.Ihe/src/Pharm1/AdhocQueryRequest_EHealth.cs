/*
 * Prepares the eHealth ad hoc query for the AdhocQueryRequestBase it extends. The constructor
 * fills _data with a new message id, the assertion, the url, and a patient id derived from the
 * social security number.
 */
using System.Web;
using Obnotro.Ihe;
using Obnotro.Ihe.Iti18;
using Obnotro.Ihe.Iti18.Model;

namespace Obnotro.Ihe.Pharm1
{
    public class AdhocQueryRequest_EHealth : AdhocQueryRequestBase
    {
        public AdhocQueryRequest_EHealth(
            string assertion, 
            string url, 
            string ssn) 
            : base("application/soap+xml")
        {
            _data = new Dictionary<string, object>
            {
                { "messageId", $"urn:uuid:{Guid.NewGuid()}" },
                { "assertion", assertion },
                { "url", url },
                { "patientId", HttpUtility.HtmlEncode(Oids.GetCxSvnr(ssn)) }
            };
        }
    }
}
