/*
 * Holds the patient data read from a PDQ reply: name parts, birth date, address parts, and a map
 * of identifiers keyed by the id root.
 */
namespace Obnotro.Ihe.Pdq.Model;

public class Person
{
    /// <summary>
    /// Finds the entry whose key equals Oids.bPK and returns its value, or an empty string when no
    /// such id was added. Dictionary keys are unique, so at most one entry can match.
    /// </summary>
    public string BPk => Ids.Where(x => x.Key == Oids.bPK).Select(x => x.Value).FirstOrDefault() ?? string.Empty;
    
    public string FamilyName { get; set; } = string.Empty;
    public string GivenName { get; set; } = string.Empty;
    public string Prefix { get; set; } = string.Empty;
    public string Suffix { get; set; } = string.Empty;
    /// <summary>
    /// Stays null when the reply has no birthTime or its text fails the exact parse.
    /// </summary>
    public DateTime? BirthDate { get; set; } = null;

    /// <summary>
    /// See https://fhir.hl7.at/latest/ig/pat/valuesets-as.html
    /// </summary>
    public Dictionary<string, string> Ids { get; } = [];

    public string Street { get; set; } = string.Empty;
    public string HouseNumber { get; set; } = string.Empty;
    public string PostalCode { get; set; } = string.Empty;
    public string City { get; set; } = string.Empty;
    public string Country { get; set; } = string.Empty;
}
