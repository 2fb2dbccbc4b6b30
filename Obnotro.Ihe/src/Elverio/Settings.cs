/*
 * Two settable endpoint addresses for the Elverio services, each with a built-in default URL.
 */
namespace Obnotro.Ihe.Elverio
{
    public class Settings
    {
        public string Idp { get; set; } = "https://esrvisb1.obnotro-x22.at:7443/STS/services/SecurityTokenService";
        public string ObnotroServices { get; set; } = "https://esrvisb1.obnotro-x22.at:7443/OBNOTROService/services/OBNOTROService";
    }
}
