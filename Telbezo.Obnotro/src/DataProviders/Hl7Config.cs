/*
 * Adds receiving application and receiving facility realms to the inherited address and
 * certificate settings.
 */
using Telbezo.Obnotro.Model;

namespace Telbezo.Obnotro.DataProviders
{
    public class Hl7Config : ServiceConfig
    {
        public Realm ReceivingApplication { get; set; }

        public Realm ReceivingFacility { get; set; }
    }
}
