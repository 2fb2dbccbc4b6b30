/*
 * Value record for a coded entry with its code system, keyword and last-change time.
 */
namespace Telbezo.Obnotro.Cda.Model;

public record Pflegediagnose(
    int Id,
    string Code,
    string CodeSystem,
    string Stichwort,
    DateTime LetzteAenderung
)
{
    /// <summary>
    /// One shared all-default instance; record equality matches it against any new() value.
    /// </summary>
    public static readonly Pflegediagnose Empty = new();

    public Pflegediagnose()
        : this(0, string.Empty, string.Empty, string.Empty, DateTime.MinValue) { }
}
