/*
 * Immutable record holding a recipient's Name, OrganisationName and Brieftext values.
 */
namespace Telbezo.Obnotro.Cda.Model;

public record Recipient(string Name, string OrganisationName, string Brieftext);
