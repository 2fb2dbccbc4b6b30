/*
 * Pairs a service address with certificate settings; neither starts out null.
 */
namespace Telbezo.Obnotro.DataProviders
{
    public class ServiceConfig
    {
        public string Address { get; set; } = string.Empty;

        public CertConfig Certificate { get; set; } = new CertConfig();
    }
}
