namespace Telbezo.Obnotro.Token;

/// <summary>
/// JWT ClaimTypes.
/// Public static class that contains all Claim Types (ctor not allowed) stuffed into strings.
/// </summary>
public static class TdClaimTypes
{
    // The value is the given name of the user, like "John" in the case
    // the name of the user is "John Doe"
    public const string GivenName = "given_name";

    // The value is the family name of the user, like "Doe" in the case
    // the name of the user is "John Doe"
    public const string FamilyName = "family_name";

    /// <summary>
    /// The value is the gender of the user, as carried in the token.
    /// </summary>
    public const string Gender = "gender";

    // The value is the role the user has, CA, PFLEGER, ISL,...
    public const string Role = "role";

    // The value is the name of the client(software, company?)
    public const string App = "app";

    // The value is the OID of the client(software, company?)
    public const string App_Oid = "app_oid";

    // The value is the organisation of the user
    public const string Org = "org";

    // Oid of the organisation
    public const string Org_Oid = "org_oid";

    // The value is the patient id of the patient the user is currently
    // operating on
    public const string PatientId = "patient_id";

    // The value is the pfleger id of the pfleger the user is currently
    // operating on 
    public const string PflegerId = "pfleger_id";

    // The value is the initial obnotro UseCase
    public const string UseCase = "use_case";

    // The value is the kbs id of the session
    public const string SessionId = "session_id";
}
