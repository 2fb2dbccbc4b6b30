/*
 * Immutable record holding a document's identifier, version and creation timestamp.
 */
namespace Telbezo.Obnotro.Cda.Model;

public record Document(string Id, string Version, DateTime CreationTime);
