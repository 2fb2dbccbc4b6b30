using System.Security.Cryptography.X509Certificates;

namespace Telbezo.Obnotro.Elverio
{
    /// <summary>
    /// Configuration used by <see cref="ElverioServiceFactory"/> to create ELVERIO channels.
    /// </summary>
    public class ElverioServiceConfig
    {
        public string? BaseAddress { get; set; }
        /// <summary>
        /// When set, channels use HTTPS transport security and present this certificate; when null,
        /// the binding sends messages unsecured.
        /// </summary>
        public X509Certificate2? Certificate { get; set; }
    }
}
