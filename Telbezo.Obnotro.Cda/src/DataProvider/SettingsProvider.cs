/*
 * Finds an organization by OID in the "Organizations" configuration section, rebinding that
 * section on each call.
 */
using System.Linq;
using Microsoft.Extensions.Configuration;
using Telbezo.Obnotro.Cda.Model;

namespace Telbezo.Obnotro.Cda.DataProvider
{
    public class SettingsProvider
    {
        private readonly IConfiguration _configuration;

        public SettingsProvider(IConfiguration configuration)
        {
            _configuration = configuration;
        }

        public Organization GetOrganization(string oid)
        {
            Organization[] orgs = _configuration.GetSection("Organizations").Get<Organization[]>();
            // A missing section or no matching Oid returns a new default Organization rather than
            // null.
            return orgs?.FirstOrDefault(x => x.Oid == oid) ?? new Organization();
        }
    }
}
