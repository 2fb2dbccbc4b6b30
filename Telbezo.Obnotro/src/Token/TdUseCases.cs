/*
 * Use cases: None to Find are 0 to 2, Documents 4, NurseTransferNotePreview 5.
 */
namespace Telbezo.Obnotro.Token;

public enum TdUseCases
{
    None,
    Kbs,
    Find,
    Documents = 4,
    NurseTransferNotePreview
}
