/*
 * Holds the A1 engine configuration and converts it into the library's A1 settings type for the
 * providers that need that type.
 */
using Obnotro.Ihe;
using Telbezo.Obnotro.DataProviders;

namespace Telbezo.Obnotro.Engine.A1
{
    /// <summary>
    /// Bound from "ObnotroEndpoints:A1". Strings default to empty, so unset values fail the emptiness
    /// checks in the callers.
    /// </summary>
    public class Settings
    {
        public string Idp { get; set; } = string.Empty;

        /// <summary>
        /// When non-empty, IdentityAssertionProvider logs in with the certificate at this URL
        /// instead of Idp with IdpUser and IdpPwd.
        /// </summary>
        public string IdpCert { get; set; } = string.Empty;

        public string Agw { get; set; } = string.Empty;

        public string IdpUser { get; set; } = string.Empty;

        public string IdpPwd { get; set; } = string.Empty;

        public ObnotroRolle ObnotroRolle { get; set; }

        /// <summary>
        /// Builds a new object on each read, copying only Idp, Agw, IdpUser, IdpPwd and
        /// ObnotroRolle; IdpCert and Certificate stay on this class.
        /// </summary>
        public global::Obnotro.Ihe.A1.Settings AsA1Settings => new global::Obnotro.Ihe.A1.Settings
                                               {
                                                   Idp = Idp,
                                                   Agw = Agw,
                                                   IdpUser = IdpUser,
                                                   IdpPwd = IdpPwd,
                                                   ObnotroRolle = ObnotroRolle
                                               };
        
        public CertConfig Certificate { get; set; } = new CertConfig();
    }
}
