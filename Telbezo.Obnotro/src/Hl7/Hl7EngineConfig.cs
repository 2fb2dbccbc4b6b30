/*
 * Settings for Hl7Engine: the MLLP address and port, an optional client certificate, an optional
 * CA used to accept otherwise failing server chains, and the receiver identifiers written into
 * MSH-5 and MSH-6.
 */
using Telbezo.Obnotro.Model;

namespace Telbezo.Obnotro.Hl7
{
    public class Hl7EngineConfig
    {
        public string Address { get; set; }
        public int Port { get; set; }
        public System.Security.Cryptography.X509Certificates.X509Certificate2 Certificate { get; set; }
        public System.Security.Cryptography.X509Certificates.X509Certificate2 CA { get; set; }

        public Realm ReceivingApplication { get; set; }
        public Realm ReceivingFacility { get; set; }

    }
}
