/*
 * Immutable record bundling document metadata, involved parties and one section for a note.
 */
namespace Telbezo.Obnotro.Cda.Model;

public record NurseTransferNote(Document Document, Organization Organization, Patient Patient, Author Author,
    Recipient Recipient, Section Section);
