/*
 * Mutable organization data whose string and object properties start as empty values rather than
 * null.
 */
namespace Telbezo.Obnotro.Cda.Model;

public class Organization
{
    public string Oid { get; set; } = string.Empty;

    public string Name { get; set; } = string.Empty;

    public Address Address { get; set; } = new();

    public Telecom Telecom { get; set; } = new();
    public string ResponsiblePartyName { get; set; } = string.Empty;

    public Telecom ResponsiblePartyTelecom { get; set; } = new();

    public string LogoBase64 { get; set; } = string.Empty;

    /// <summary>
    /// Yields the first entry of Telecom.Tels, or an empty string when that list is empty.
    /// </summary>
    public string GetMainTel => Telecom.Tels.FirstOrDefault() ?? "";
}
