/*
 * Maps the chosen environment to two base hosts and builds each service endpoint from them by
 * string concatenation.
 */
namespace Obnotro.Ihe.Svc.Gins
{
    public class Settings
    {
        public enum Environments
        {
            Unspecified = 0,
            Test = 1,
            Production = 2
        }
        public HerstellerInfo Hersteller { get; set; }
        public ObnotroRolle ObnotroRolle { get; set; }
        /// <summary>
        /// Production is the default, so a Settings object whose Environment is never set talks to
        /// the production hosts.
        /// </summary>
        public Environments Environment { get; set; } = Environments.Production;

        /// <summary>
        /// Unspecified yields an empty base, so derived endpoints become relative paths such as
        /// "/auth/1", which resolve against the base address of the "ihe" client.
        /// </summary>
        public string Gins => Environment switch
        {
            Environments.Test => "https://services-a.ecard-test.sozialversicherung.at",
            Environments.Production => "https://services.ecard.sozialversicherung.at",
            _ => ""
        };

        /// <summary>
        /// The second host is the base for ObnotroAd and, through ObnotroProxy, for the ETS, PDQ,
        /// KBS, PAP_GDA and document endpoints.
        /// </summary>
        public string Obnotro => Environment switch
        {
            Environments.Test => "https://obnotro-a.ecard-test.sozialversicherung.at",
            Environments.Production => "https://obnotro.ecard.sozialversicherung.at",
            _ => ""
        };

        /// <summary>
        /// IdpAuth serves the dialog and user requests, and IdpSts serves the SAML assertion
        /// request.
        /// </summary>
        public string IdpAuth => Gins + "/auth/1";
        public string IdpSts => Gins + "/sts/5";

        /// <summary>
        /// Ets is built from ObnotroProxy, so with Environment set to Test it is the test Obnotro
        /// host followed by "/obnotro-proxy/1/ETS".
        /// </summary>
        public string Ets => ObnotroProxy + "/ETS";
        public string ObnotroProxy => Obnotro + "/obnotro-proxy/1";
        public string ObnotroAd => Obnotro + "/elgaad/9";
        public string Pdq => ObnotroProxy + "/zpi-ihe-ws/services/PDQSupplier_Port_Soap12";
        public string Kbs => ObnotroProxy + "/KBS";
        public string PapGda => ObnotroProxy + "/PAP_GDA";
        public string Befunde => ObnotroProxy + "/bereiche/ECS/XCA/eBefunde";
        public string EHealth => ObnotroProxy + "/EHEALTH/XCA/eHealth";
        public string Emed => ObnotroProxy + "/EMED/XDS/eMed";
    }
}
