/*
 * Holds a shared lookup from numeric role codes to German nursing role titles. The builder reads a
 * title by its code, and the author validator accepts only codes that are keys here.
 */
using System.Collections.Generic;

namespace Telbezo.Obnotro.Cda.Model;

public class GTelVoGDARolleProvider
{
    public static IDictionary<int, string> GTelVoGDARolles { get; } = new Dictionary<int, string> {
        { 212, "Diplomierte Gesundheits- und Krankenschwester/Diplomierter Gesundheits- und Krankenpfleger"},
        { 213, "Diplomierte Kinderkrankenschwester/Diplomierter Kinderkrankenpfleger"},
        { 214, "Diplomierte psychiatrische Gesundheits- und Krankenschwester/Diplomierter psychiatrischer Gesundheits- und Krankenpfleger"},
        { 217, "Pflegeassistentin/Pflegeassistent"},
        { 218, "Pflegefachassistentin/Pflegefachassistent"},
    };
}
