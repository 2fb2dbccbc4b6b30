/*
 * Turns a login token string into an array of claims for a user session. ParseToken splits the
 * input into a GUID and a tenant configuration, trying a GUID-with-oid form, then a
 * GUID-with-database form, then a bare GUID. The overload of Get that takes the GUID matches it
 * against the configured demo logins and builds identity and application claims. It then opens a
 * connection to the tenant's database and adds the user's name claims. A token that fails to
 * parse, matches no login, or whose database work throws yields an empty array instead of an
 * exception.
 */
using System.Security.Claims;

using Microsoft.Data.SqlClient;

using Telbezo.Obnotro.DataProviders;

namespace Telbezo.Obnotro.S0;

/// <summary>
/// One entry of the DemoProvider:Logins configuration list; Get matches Guid against the token and
/// needs UserId, SeniorId and UseCase all non-zero to produce claims.
/// </summary>
public class LoginDemoObject
{
    public Guid Guid { get; set; }
    public int UserId { get; set; }
    public int SeniorId { get; set; }
    public int UseCase { get; set; }
}

public class DemoTokenHandler(
    string connectionString,
    TdSettings settings,
    ILogger logger,
    IConfiguration configuration
)
    : ITokenHandler
{
    private readonly string _connectionString = connectionString;
    private readonly TdSettings _settings = settings;
    private readonly IConfiguration _configuration = configuration;
    protected readonly ILogger _logger = logger;

    /// <summary>
    /// An unparseable token returns an empty array at once, without reading configuration or
    /// touching the database; otherwise the parsed GUID and tenant go to the overload below.
    /// </summary>
    public async Task<Claim[]> Get(string tokenWithTenant)
    {
        (var tokenOnly, var tenant) = ParseToken(tokenWithTenant);
        {
            if (tokenOnly == Guid.Empty)
            {
                _logger?.LogWarning("no token");
                return [];
            }
            return await Get(tokenOnly, tenant);
        }
    }

    /// <summary>
    /// Parsers are tried in order and the first match wins. If the oid or database names no
    /// configured tenant, or only a bare GUID is given, the tenant is a new default TenantConfig,
    /// so the returned tenant is never null.
    /// </summary>
    protected (Guid, TenantConfig) ParseToken(string tokenWithTenant)
    {
        _logger?.LogDebug("Parsetoken");
        TenantConfig? tenant = null;
        var tokenOnly = Guid.Empty;
        if (GuidWithOidParser.Parse(tokenWithTenant, out var guid, out var oid))
        {
            _logger?.LogDebug("GuidWithOidParser");
            tenant = _settings.Tenants.Where(x => x.Facility.Oid == oid).FirstOrDefault();
            tokenOnly = guid;
        }
        else if (GuidWithDatabaseParser.Parse(tokenWithTenant, out var guid2, out var db))
        {
            // The database name is matched case-insensitively, and FirstOrDefault takes the first
            // tenant when several share the name.
            tenant = _settings.Tenants.Where(x => x.Database.Equals(db, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            _logger?.LogDebug("GuidWithDatabaseParser {db}, {tenant}", db, tenant?.Facility?.Name);
            tokenOnly = guid2;
        }
        else if (Guid.TryParse(tokenWithTenant, out var guid3))
        {
            _logger?.LogDebug("Guid");
            tokenOnly = guid3;
        }

        // An input that is literally the all-zero GUID also ends up here and is treated as a
        // failed parse.
        if (tokenOnly == Guid.Empty)
        {
            _logger?.LogWarning("Failed to parse '{tokenWithTenant}'", tokenWithTenant);
        }
        return (tokenOnly, tenant ?? new TenantConfig());
    }

    /// <summary>
    /// Derived classes may override this lookup. The ids start at zero, so the zero check below
    /// rejects both a token with no matching login and a login with any id left at zero.
    /// </summary>
    protected virtual async Task<Claim[]> Get(Guid token, TenantConfig tenant)
    {
        var claims = new List<Claim>();
        var pflegerId = 0;
        var useCase = 0;
        var patientId = 0;

        // Bound from configuration on every call; a missing section gives null, which the loop
        // treats as an empty list.
        var logins = _configuration.GetSection("DemoProvider:Logins").Get<List<LoginDemoObject>>();
        foreach (var item in logins ?? new List<LoginDemoObject>())
        {
            if (item.Guid == token)
            {
                pflegerId = item.UserId;
                useCase = item.UseCase;
                patientId = item.SeniorId;
                break;
            }
        }
        if (pflegerId == 0 || useCase == 0 || patientId == 0)
            return Array.Empty<Claim>();

        claims.Add(new Claim("org", tenant.Facility.Name));
        claims.Add(new Claim("org_oid", tenant.Facility.Oid));
        claims.Add(new Claim("pfleger_id", pflegerId.ToString()));
        claims.Add(new Claim("patient_id", patientId.ToString()));
        claims.Add(new Claim("use_case", useCase.ToString()));
        claims.Add(new Claim("session_id", Guid.NewGuid().ToString()));
        claims.Add(new Claim("org", tenant.Facility.Name));
        claims.Add(new Claim("app", _settings.Application.Name));
        claims.Add(new Claim("app_oid", _settings.Application.Oid));
        try
        {
            // Keeps the base connection string and replaces only the catalog with the tenant's
            // database, so one server setting serves every tenant.
            var scon = new SqlConnectionStringBuilder(_connectionString) { InitialCatalog = tenant.Database };
            using (var conn = new SqlConnection(scon.ConnectionString))
            {
                await conn.OpenAsync();
                claims.AddRange(await GetPflegerClaims(conn, pflegerId));
            }
        }
        catch (Exception e)
        {
            // A connection or query failure discards the claims already built, so the caller gets
            // the same empty result as for an unknown token.
            _logger?.LogError(e, "Check Token");
            return Array.Empty<Claim>();
        }

        return claims.ToArray();
    }

    /// <summary>
    /// Reads only the first row for the id. With no row it logs and returns empty, so Get still
    /// returns the other claims without name claims. Null or non-string name columns become "???".
    /// </summary>
    private async Task<Claim[]> GetPflegerClaims(SqlConnection c, int pflegerId)
    {
        var sql = "Select p.Nachname as PNachname, p.Vorname as PVorname from tblPfleger p Where p.PflegerID = @pflegerid";
        using (var cmd = new SqlCommand(sql, c))
        {
            cmd.Parameters.Add(new SqlParameter("@pflegerid", System.Data.SqlDbType.Int) { Value = pflegerId });
            using SqlDataReader? dr = await cmd.ExecuteReaderAsync();
            var exists = dr.Read();
            if (!exists)
            {
                _logger?.LogWarning("Failed to read '{pflegerId}'", pflegerId);
                return [];
            }
            var claims = new Claim[]{
                new Claim("family_name", dr["PNachname"] as string ?? "???"),
                new Claim("given_name", dr["PVorname"] as string ?? "???"),
            };
            dr.Close();
            return claims;
        }
    }
}
