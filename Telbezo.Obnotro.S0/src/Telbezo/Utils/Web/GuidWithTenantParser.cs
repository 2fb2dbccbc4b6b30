using System.Text.RegularExpressions;

namespace Telbezo.Utils.Web;

/// <summary>
/// A login token with its tenant: "&lt;guid&gt;@&lt;tenant&gt;", the tenant being the facility's OID
/// (GuidWithOidParser) or its database name (GuidWithDatabaseParser).
/// </summary>
internal static partial class GuidWithTenantParser
{
    public static bool Parse(string token, Regex tenantPattern, out Guid guid, out string tenant)
    {
        guid = Guid.Empty;
        // Both out values are reset first, so on false the caller sees no GUID and a null tenant.
        tenant = null;

        // The first '@' splits the token. Everything after it, including any further '@', is the
        // tenant and has to match the pattern in full.
        var at = token?.IndexOf('@') ?? -1;
        if (at < 0 || !Guid.TryParse(token.AsSpan(0, at), out var parsed) || !tenantPattern.IsMatch(token[(at + 1)..]))
            return false;

        guid = parsed;
        tenant = token[(at + 1)..];
        return true;
    }

    /// <summary>
    /// A dotted numeric OID: the first arc is 0 to 2, at least one more arc follows, and no arc has
    /// a leading zero. "1.2.40" matches; "1.02" and "3.1" do not.
    /// </summary>
    [GeneratedRegex(@"^[0-2](\.(0|[1-9][0-9]*))+$")]
    public static partial Regex Oid();

    /// <summary>
    /// Letters, digits and underscores only, and the name must not start with a digit.
    /// </summary>
    [GeneratedRegex(@"^[A-Za-z_][A-Za-z0-9_]*$")]
    public static partial Regex Database();
}

public static class GuidWithOidParser
{
    public static bool Parse(string token, out Guid guid, out string oid)
        => GuidWithTenantParser.Parse(token, GuidWithTenantParser.Oid(), out guid, out oid);
}

public static class GuidWithDatabaseParser
{
    public static bool Parse(string token, out Guid guid, out string database)
        => GuidWithTenantParser.Parse(token, GuidWithTenantParser.Database(), out guid, out database);
}
