/*
 * Links a tenant's database name to its facility realm; Facility is never null.
 */
using Telbezo.Obnotro.Model;

namespace Telbezo.Obnotro.DataProviders
{
    public class TenantConfig
    {
        public string Database { get; set; }

        public Realm Facility { get; } = new Realm();
    }
}
