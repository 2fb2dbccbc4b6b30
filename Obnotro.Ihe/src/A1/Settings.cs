/*
 * Endpoint settings: the identity provider URLs and a gateway base address are settable and have
 * built-in defaults. Every service endpoint below is derived from Agw on each read, so changing
 * Agw moves all of them at once.
 */
namespace Obnotro.Ihe.A1
{
    public class Settings
    {
        public string Idp { get; set; } = "https://lraplega4t1.40.obnotro-x12.at/SpiritIdentityProvider2/sts";
        public string IdpCert { get; set; } = "https://lraplega4t1.40.obnotro-x12.at/SpiritIdentityProvider2/elgasts";
        public string Agw { get; set; } = "https://agw12.40.obnotro-x12.at";
        public ObnotroRolle ObnotroRolle { get; set; }

        public string IdpUser { get; set; } = string.Empty;
        public string IdpPwd { get; set; } = string.Empty;

        /// <summary>
        /// Plain concatenation, so Agw must not end with a slash; for example "host/" would give
        /// "host//ETS".
        /// </summary>
        public string Ets => Agw + "/ETS";
        public string Pdq => Agw + "/HV3PDQ";
        public string PdqZpi => Agw + "/zpi-ihe-ws/services/PDQSupplier_Port_Soap12";
        public string Kbs => Agw + "/KBS";
        public string PapGda => Agw + "/PAP_GDA";
        public string Befunde => Agw + "/XCA/eBefunde";
        public string EHealth => Agw + "/XCA/eHealth";
        public string EMed => Agw + "/XDS/eMed";
    }


}
