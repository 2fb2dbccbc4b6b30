/*
 * Gathers identifier helpers, a name pair with value equality, and a lenient parser that turns a
 * role string into an ObnotroRolle.
 */
using Microsoft.Extensions.Logging;

namespace Obnotro.Ihe;

public static class Oids
{
    public static readonly string bPK = "1.2.40.0.10.2.1.1.149";
    public static readonly string svnr = "1.2.40.0.10.1.4.3.1";

    /// <summary>
    /// Joins the value with the fixed OID, e.g. GetCxSvnr("123") gives
    /// "123^^^&amp;1.2.40.0.10.1.4.3.1&amp;ISO".
    /// </summary>
    public static string GetCxSvnr(string svnr) => svnr + "^^^&" + Oids.svnr + "&ISO";
    public static string GetCxBpk(string bpk) => bpk + "^^^&" + Oids.bPK + "&ISO";
}

public struct AuthUser
{
    public string Surname;
    public string Givenname;

    public override readonly bool Equals(object obj)
        => obj is AuthUser other && (Surname, Givenname).Equals((other.Surname, other.Givenname));

    public override readonly int GetHashCode() => (Surname, Givenname).GetHashCode();

    public static bool operator ==(AuthUser left, AuthUser right) => left.Equals(right);

    public static bool operator !=(AuthUser left, AuthUser right) => !(left == right);
}

public static class ObnotroRolleHelper
{
    public static ObnotroRolle Parse(string role)
    {
        if (string.IsNullOrEmpty(role))
            return ObnotroRolle.Unspecified;

        // A numeric string is matched against the enum's defined values; when none matches,
        // FirstOrDefault yields default(ObnotroRolle), whose numeric value is 0.
        if (int.TryParse(role, out int value))
            return Enum.GetValues<ObnotroRolle>()
                .Where(x => (int)x == value)
                .FirstOrDefault();

        // Otherwise names are matched ignoring case; unknown text gives Unspecified.
        if (Enum.TryParse(role, true, out ObnotroRolle outValue))
            return outValue;

        return ObnotroRolle.Unspecified;
    }
}
