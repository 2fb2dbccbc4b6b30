/*
 * Holds one TR entry parsed from a ListKb reply; both strings default to empty.
 */
namespace Obnotro.Ihe.Kbs.Model;

public class KbsListEntry
{
    public IdentMethod IdentMethod { get; set; }
    public TRType TRType { get; set; }
    public string TRStatus { get; set; } = string.Empty;
    public string TRID { get; set; } = string.Empty;
}
