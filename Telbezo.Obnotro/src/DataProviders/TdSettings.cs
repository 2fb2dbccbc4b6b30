/*
 * Holds application-wide settings: the application realm, hosting, named connection strings and
 * tenants. GetConnectionString picks a connection string by database name, falls back to the entry
 * named by CsNametd45, and always sets the catalog to the requested database.
 */
using Microsoft.Data.SqlClient;
using Telbezo.Obnotro.Model;

namespace Telbezo.Obnotro.DataProviders
{
    public class TdSettings
    {
        public static string CsNametd45 = "td45";
        public static string CsNametdMessageStore = "Messagestore";

        public Realm Application { get; } = new Realm();

        public HostingConfig Hosting { get; } = new HostingConfig();

        public Dictionary<string, string> ConnectionStrings { get; } = new Dictionary<string, string>();

        public List<TenantConfig> Tenants { get; } = new List<TenantConfig>();

        /// <summary>
        /// Example: with only a "td45" entry and database "Sales", the td45 string comes back with
        /// Initial Catalog=Sales. With neither entry, the result holds only Initial Catalog=Sales.
        /// A null or empty name gives an empty string.
        /// </summary>
        public string GetConnectionString(string database)
        {
            if (string.IsNullOrEmpty(database))
                return string.Empty;

            string connectionString;

            // first try connection name <dbname>
            if (!ConnectionStrings.TryGetValue(database, out connectionString))
            {
                // if empty, try connection name td45
                if (!ConnectionStrings.TryGetValue(CsNametd45, out connectionString))
                {
                    // still empty, database not provisioned
                    connectionString = string.Empty;
                }
            }

            var sb = new SqlConnectionStringBuilder(connectionString)
            {
                InitialCatalog = database
            };

            return sb.ConnectionString;
        }
    }
}
