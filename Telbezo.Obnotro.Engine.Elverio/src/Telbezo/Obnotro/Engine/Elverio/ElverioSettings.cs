/*
 * Bundles an HL7 configuration and a middleware service configuration into one settings object.
 */
using Telbezo.Obnotro.DataProviders;

namespace Telbezo.Obnotro.Engine.Elverio {
    public class ElverioSettings {
        /// <summary>
        /// Get-only with an initializer, so this object cannot be replaced after construction.
        /// </summary>
        public Hl7Config Hl7 { get; } = new Hl7Config();

        public ServiceConfig ElverioMiddleware { get; } = new ServiceConfig();
    }
}
