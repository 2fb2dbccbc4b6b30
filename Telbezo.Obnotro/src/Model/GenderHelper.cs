using System;
using System.Collections.Generic;
using System.Linq;

// siehe Code-System "ADDR_GENDER" (https://art-decor.obnotro.wien/art-decor/terminologies/2.16.840.1.113883.5.1/obnotro/valuesets/20210216-231540-SC91247_NF091472NP.html)
// Dieser Wert ist vom ZBEZ encodierten Wert abzugrenzen. Dieser wird von der OBNOTRO-Suchanfrage nicht verwendet, sondern gilt als Kontrollwert für die Gliederungsebene OBNOTRO-Anzeige.
// Hier ist der „Wert sexueller Präferenzen" einzubringen.
// Permitted(informative Werte im angloamerikanischen Sprachraum):
//UN unknown/unbekannt
//UNK unknown/unbekannt
//M männlich
//F weiblich
//UND zweigeschlechtlich
//UNDF gender undifferentiated
//TM transgender male/trans-mann
//TF transgender female/trans- frau
//TMF transgender male-to-female/trans-mann zu frau
//TFM transgender female-to-male/trans-frau zu mann
//TQ transgender intersexuell
//TX transgender undifferentiated
//TU transgender unbekannt
//INT inter
//I intersexual/intersexuell
//NX nonbinary/nicht-binär
//X nonspecific/nicht spezifiziert
//U unknown/unbekannt
//D divers
//O offen
namespace Telbezo.Obnotro.Model
{
    /// <summary>
    /// Maps Gender to the single-letter codes listed above and back; only the letters in the map
    /// are produced.
    /// </summary>
    internal static class GenderHelper
    {
        private static Dictionary<Gender, string> map = new Dictionary<Gender, string>
        {
            { Gender.Male, "M" },
            { Gender.Female, "F" },
            { Gender.Divers, "D" },
            { Gender.Inter, "I" },
            { Gender.Open, "O" },
            { Gender.Unknown, "U" },
            { Gender.NonBinary, "X" },
            { Gender.Undefined, "" },
        };

        public static string AsLetter(this Gender g)
        {
            // A value missing from the map falls back to its enum name rather than a letter.
            return map.TryGetValue(g, out var v) ? v : g.ToString();
        }

        public static Gender FromLetter(string letter)
        {
            if (string.IsNullOrEmpty(letter)) return Gender.Undefined;

            // The lookup ignores case; when nothing matches, FirstOrDefault returns a default pair
            // with a null Value, which the next check treats as no match.
            var item = map.Where(x => string.Equals(x.Value, letter, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();

            if (!string.IsNullOrEmpty(item.Value)) return item.Key;

            // "W" is accepted only as input, for older data, and is matched case-sensitively;
            // output always uses "F".
            if (string.Equals(letter, "W")) return Gender.Female; // Zuruckwärtskompatibilität

            return Gender.Undefined;
        }
    }
}
