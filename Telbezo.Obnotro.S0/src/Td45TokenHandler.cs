/*
 * Turns an access token, which may carry a tenant reference, into a set of claims. Get parses the
 * string into a Guid token and a tenant, then checks the token with a stored procedure in that
 * tenant's database. From the procedure's output ids it builds organization, caregiver, patient,
 * use-case and application claims, and it adds name claims from a second query on the same open
 * connection. Every failure it handles is logged and returns an empty claim array rather than
 * throwing.
 */
using Microsoft.Data.SqlClient;
using System.Data;
using System.Security.Claims;
using Telbezo.Obnotro.DataProviders;
using Telbezo.Utils.Web;
 

namespace Telbezo.Obnotro.S0; 
 
public class Td45TokenHandler : ITokenHandler
{ 
    /// <summary>
    /// Holds the tenant list, the connection strings and the application identity that go into the
    /// claims.
    /// </summary>
    private TdSettings _settings; 
    protected readonly ILogger? _logger;

    public Td45TokenHandler(
        TdSettings settings, 
        ILogger logger)
    {
        _settings = settings;
        _logger = logger;
    }

    public async Task<Claim[]> Get(string tokenWithTenant)
    {
        var (token, tenant) = this.ParseToken(tokenWithTenant);

        // An empty Guid means none of the three formats in ParseToken matched.
        if (token == Guid.Empty)
        {
            _logger.LogWarning("no token");
            return Array.Empty<Claim>();
        }

        return await Get(token, tenant);
    }

    /// <summary>
    /// Tries three formats in order: Guid plus facility oid, Guid plus database name, then a plain
    /// Guid. The first one that parses wins.
    /// </summary>
    protected (Guid, TenantConfig) ParseToken(string tokenWithTenant)
    {
        _logger?.LogDebug("Parsetoken");

        TenantConfig? tenant = null;
        Guid token = Guid.Empty;  

        if (GuidWithOidParser.Parse(tokenWithTenant, out var oidToken, out var oid))
        {
            _logger?.LogDebug("GuidWithOidParser");
            // If no tenant has this oid the tenant stays null and is replaced by an empty
            // TenantConfig at the end.
            tenant = _settings.Tenants.Where(x => x.Facility.Oid == oid).FirstOrDefault(); 
            token = oidToken;
        }
        else if (GuidWithDatabaseParser.Parse(tokenWithTenant, out var dbToken, out var db))
        {
            tenant = _settings.Tenants.Where(x => String.Equals(x.Database, db, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();

            // An unknown database name, or a setup with exactly one tenant, falls back to the
            // first tenant. First throws if the tenant list is empty.
            if (tenant == null || _settings.Tenants.Count == 1)
            {
                tenant = _settings.Tenants.First();
                db = tenant.Database;
            }

            _logger?.LogDebug("GuidWithDatabaseParser {db}, {tenant}", db, tenant?.Facility?.Name);
            token = dbToken;
        }
        else if (Guid.TryParse(tokenWithTenant, out var guid))
        {
            _logger?.LogDebug("Guid");
            token = guid;
            // A plain Guid names no tenant, so one can only be inferred when exactly one is
            // configured.
            if(_settings.Tenants.Count == 1)
            {
                tenant = _settings.Tenants.First();
            }
        }

        if (token == Guid.Empty)
        {
            _logger?.LogWarning("Failed to parse '{tokenWithTenant}'", tokenWithTenant); 
        }

        // The returned tenant is never null; an unresolved tenant becomes a default TenantConfig.
        return (token, tenant ?? new TenantConfig());
    }

    /// <summary>
    /// Resolves the tenant's connection string, runs dbo.proctblPflegerTokenCheck with the token,
    /// and reads three integer output parameters. It then adds name claims for the caregiver id
    /// that the procedure returned.
    /// </summary>
    protected virtual async Task<Claim[]> Get(Guid token, TenantConfig tenant)
    {
        var claims = new List<Claim>();

        if (tenant == null)
        {
            _logger.LogWarning("no tenant");
            return Array.Empty<Claim>();
        }

        _logger?.LogDebug("Check if Token valid"); 

        try
        {
            var connectionstring = _settings.GetConnectionString(tenant.Database);
            if (String.IsNullOrEmpty(connectionstring))
            {
                _logger?.LogWarning("Failed to get connectionstring '{database}'", tenant.Database);
                return Array.Empty<Claim>();
            }
            using (var connection = new SqlConnection(connectionstring))
            {
                await connection.OpenAsync();
                using (var cmd = new SqlCommand("dbo.proctblPflegerTokenCheck", connection))
                {
                    //@Token uniqueidentifier, @PflegerId integer OUTPUT, @SeniorId integer OUTPUT, @UseCase integer OUTPUT
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add(new SqlParameter("@Token", SqlDbType.UniqueIdentifier) { Value = token, Direction = ParameterDirection.Input });
                    cmd.Parameters.Add(new SqlParameter("@PflegerId", SqlDbType.Int) { Direction = ParameterDirection.Output });
                    cmd.Parameters.Add(new SqlParameter("@SeniorId", SqlDbType.Int) { Direction = ParameterDirection.Output });
                    cmd.Parameters.Add(new SqlParameter("@UseCase", SqlDbType.Int) { Direction = ParameterDirection.Output });

                    await cmd.ExecuteNonQueryAsync();
                    // An output parameter the procedure leaves unset comes back as DBNull, which
                    // fails this type check and ends with no claims.
                    if (cmd.Parameters["@PflegerId"].Value.GetType() != typeof(int))
                    {
                        _logger?.LogError("no value for @PflegerId ");
                        return Array.Empty<Claim>();
                    }
                    if (cmd.Parameters["@SeniorId"].Value.GetType() != typeof(int))
                    {
                        _logger?.LogError("no value for @SeniorId ");
                        return Array.Empty<Claim>();
                    }
                    if (cmd.Parameters["@UseCase"].Value.GetType() != typeof(int))
                    {
                        _logger?.LogError("no value for @UseCase ");
                        return Array.Empty<Claim>();
                    }
                    int pflegerId = (int)cmd.Parameters["@PflegerId"].Value;
                    int seniorId = (int)cmd.Parameters["@SeniorId"].Value;
                    int useCase = (int)cmd.Parameters["@UseCase"].Value;

                    claims.Add(new Claim("org", tenant.Facility.Name));
                    claims.Add(new Claim("org_oid", tenant.Facility.Oid));
                    claims.Add(new Claim("pfleger_id", pflegerId.ToString()));
                    claims.Add(new Claim("patient_id", seniorId.ToString()));
                    claims.Add(new Claim("use_case", useCase.ToString()));
                    // A new random session id is created on every call, so two checks of the same
                    // token yield different session ids.
                    claims.Add(new Claim("session_id", Guid.NewGuid().ToString()));

                    claims.Add(new Claim("org", tenant.Facility.Name)); 
                    claims.Add(new Claim("app", _settings.Application.Name));
                    claims.Add(new Claim("app_oid", _settings.Application.Oid));

                    // Reuses the connection that is already open, so this must run inside the
                    // using block.
                    claims.AddRange(await GetPflegerClaims(connection, pflegerId));
                }
            }
        }
        catch (Exception ex)
        {
            _logger?.LogError(ex, "Check Token");
            return Array.Empty<Claim>();
        }

        return claims.ToArray();
    }

    /// <summary>
    /// Reads the caregiver's family and given name. A NULL column becomes "???", and the full-name
    /// claim puts the family name first, separated by a space.
    /// </summary>
    private async Task<Claim[]> GetPflegerClaims(SqlConnection c, int pflegerId)
    {
        var query = "Select p.Nachname as PNachname, p.Vorname as PVorname from tblPfleger p Where p.PflegerID = @pflegerid";
        using (var cmd = new SqlCommand(query, c))
        {
            cmd.Parameters.Add(new SqlParameter("@pflegerid", SqlDbType.Int) { Value = pflegerId });

            using (var reader = await cmd.ExecuteReaderAsync())
            {
                // If no row matches, only the name claims are left out; the caller still returns
                // the claims it has already built.
                if (reader.Read() == false)
                {
                    _logger?.LogWarning("Failed to read '{pflegerId}'", pflegerId);
                    return Array.Empty<Claim>();
                }

                var PNachname = (reader["PNachname"] as string) ?? "???";
                var PVorname = (reader["PVorname"] as string) ?? "???";
                var claims = new Claim[] {
                        new Claim("family_name", PNachname),
                        new Claim("given_name", PVorname),
                        new Claim("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/name", $"{PNachname} {PVorname}"),
                    };
                reader.Close();

                return claims;
            }
        }
    }
}
