// Stand-in sample data: the care home's residents (with their opt-out status for the PAP stand-in),
// their documents and medication lists (Telbezo.Obnotro.S0/demo) and the contact state.
using System.Collections.Concurrent;

namespace ObnotroServices;

/// <summary>
/// The sample residents (the same as in the SQL stand-in's td45 data), their documents
/// (&lt;documents&gt;/&lt;ssn&gt;/*.xml, by default the demo engine's documents of the program) and the contact-confirmation state per social security number.
/// </summary>
public class SampleData
{
    /// <summary>A resident's opt-outs per area of the national health record (true = opted out).</summary>
    public record OptOut(bool Obnotro, bool EBefund, bool EMed);

    public record Person(string Ssn, string Bpk, string FamilyName, string GivenName, DateTime Birthdate, string Gender, string LocalId, OptOut OptOut);

    public IReadOnlyList<Person> Persons { get; } =
    [
        new("1239120340", "BPK101", "Maier", "Josef", new DateTime(1940, 3, 12), "M", "101", new(Obnotro: false, EBefund: false, EMed: false)),
        new("2342250738", "BPK102", "Steiner", "Hermine", new DateTime(1938, 7, 25), "F", "102", new(Obnotro: false, EBefund: false, EMed: true)),
        new("3456021145", "BPK103", "Wagner", "Franz", new DateTime(1945, 11, 2), "M", "103", new(Obnotro: false, EBefund: false, EMed: false)),
    ];

    /// <summary>
    /// Contact state per social security number: "created", "ended", "canceled" or absent.
    /// </summary>
    public ConcurrentDictionary<string, string> Contacts { get; } = new();

    public string DocumentFolder { get; }

    /// <summary>
    /// The medication list of a person is &lt;medications&gt;/&lt;ssn&gt;.xml.
    /// </summary>
    public string MedicationFolder { get; }

    public SampleData(IConfiguration configuration, IWebHostEnvironment environment)
    {
        var demo = Path.Combine(environment.ContentRootPath, "..", "..", "Telbezo.Obnotro.S0", "demo");
        DocumentFolder = Path.GetFullPath(configuration["documents"] ?? Path.Combine(demo, "documents"));
        MedicationFolder = Path.GetFullPath(configuration["medications"] ?? Path.Combine(demo, "medications"));
    }

    public Person FindBySsn(string ssn) => Persons.FirstOrDefault(p => p.Ssn == ssn);

    public Person FindByBpk(string bpk) => Persons.FirstOrDefault(p => p.Bpk == bpk);

    public Person FindByLocalId(string id) => Persons.FirstOrDefault(p => p.LocalId == id);

    /// <summary>
    /// The CDA documents of a person, as (unique id = file name without .xml, path).
    /// </summary>
    public IEnumerable<(string UniqueId, string Path)> Documents(string ssn)
    {
        var folder = Path.Combine(DocumentFolder, ssn);
        return Directory.Exists(folder)
            ? Directory.GetFiles(folder, "*.xml").OrderBy(x => x).Select(x => (Path.GetFileNameWithoutExtension(x), x))
            : [];
    }
}
