/*
 * Resolves a facility to a connection string: the first tenant whose facility Oid matches supplies
 * a database name, which the settings turn into the connection string.
 */
using Telbezo.Obnotro.DataProviders;
using Telbezo.Obnotro.Model;

namespace Telbezo.Obnotro.S0.Services;

public class Td45ConnectionStringProvider
{
    private readonly TdSettings _settings;

    public Td45ConnectionStringProvider(TdSettings settings)
    {
        _settings = settings;
    }

    public string Get(Realm facility)
    {
        var dbName = _settings.Tenants.Where(x => x.Facility.Oid == facility.Oid).Select(x => x.Database).FirstOrDefault();
        // Covers both no matching tenant and a match with an empty database name.
        if (string.IsNullOrEmpty(dbName))
            throw new Exception("tenant not found");
        return _settings.GetConnectionString(dbName);
    }
}
