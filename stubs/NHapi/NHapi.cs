// Stand-in for the nHapi packages (NHapi.Base and NHapi.Model.V21 … V281), which are not served
// here. It holds only the types and members that Telbezo.Obnotro/src/Hl7 calls, written from
// those callers. The PipeParser really parses and encodes HL7 v2 ER7 text: a message keeps its
// segments generically (fields → repetitions → components → subcomponents, each kept as the raw
// escaped text, so Encode gives the parsed text back), and the typed accessors (MSA, ERR, PID …,
// in Model.cs) read those fields at their HL7 positions and unescape on read.
using System.Text;
using NHapi.Base.Model;

namespace NHapi.Base
{
    /// <summary>Thrown for text that is not an HL7 v2 message this stand-in can read.</summary>
    public class HL7Exception : Exception
    {
        public HL7Exception(string message) : base(message) { }
    }
}

namespace NHapi.Base.Model
{
    /// <summary>A segment or a group.</summary>
    public interface IStructure
    {
    }

    /// <summary>A structure holding other structures, by name.</summary>
    public interface IGroup : IStructure
    {
        /// <summary>Names of the structures present, in order of first appearance.</summary>
        string[] Names { get; }

        /// <summary>The first structure of that name, or null when the message has none.</summary>
        IStructure GetStructure(string name);
    }

    /// <summary>An HL7 v2 message.</summary>
    public interface IMessage : IGroup
    {
        /// <summary>MSH-12 as written, e.g. "2.5" or "2.3.1".</summary>
        string Version { get; }
    }

    /// <summary>Delimiters of one message, from MSH-1 and MSH-2.</summary>
    internal sealed class Delimiters
    {
        public static readonly Delimiters Default = new('|', "^~\\&");

        public Delimiters(char field, string msh2)
        {
            Field = field;
            Msh2 = msh2;
            Component = msh2.Length > 0 ? msh2[0] : '^';
            Repetition = msh2.Length > 1 ? msh2[1] : '~';
            Escape = msh2.Length > 2 ? msh2[2] : '\\';
            Subcomponent = msh2.Length > 3 ? msh2[3] : '&';
        }

        public char Field { get; }
        public string Msh2 { get; }
        public char Component { get; }
        public char Repetition { get; }
        public char Escape { get; }
        public char Subcomponent { get; }

        /// <summary>Resolves \F\ \S\ \T\ \R\ \E\ and \Xhh…\; other sequences (\H\, \.br\ …) stay as written.</summary>
        public string Unescape(string raw)
        {
            if (string.IsNullOrEmpty(raw) || raw.IndexOf(Escape) < 0) return raw;
            var sb = new StringBuilder(raw.Length);
            int i = 0;
            while (i < raw.Length)
            {
                char c = raw[i];
                int end = c == Escape ? raw.IndexOf(Escape, i + 1) : -1;
                if (end < 0)
                {
                    sb.Append(c);
                    i++;
                    continue;
                }
                string seq = raw.Substring(i + 1, end - i - 1);
                switch (seq)
                {
                    case "F": sb.Append(Field); break;
                    case "S": sb.Append(Component); break;
                    case "T": sb.Append(Subcomponent); break;
                    case "R": sb.Append(Repetition); break;
                    case "E": sb.Append(Escape); break;
                    default:
                        if (seq.Length > 1 && seq.Length % 2 == 1 && seq[0] == 'X' && TryHex(seq.Substring(1), out var text))
                            sb.Append(text);
                        else
                            sb.Append(raw, i, end - i + 1);
                        break;
                }
                i = end + 1;
            }
            return sb.ToString();
        }

        private static bool TryHex(string hex, out string text)
        {
            text = null;
            try
            {
                var bytes = Convert.FromHexString(hex);
                try { text = new UTF8Encoding(false, true).GetString(bytes); }
                catch (DecoderFallbackException) { text = Encoding.Latin1.GetString(bytes); }
                return true;
            }
            catch (FormatException) { return false; }
        }
    }

    /// <summary>
    /// A segment: its name and fields. Fields[f - 1][repetition][component - 1][subcomponent - 1]
    /// holds the raw (still escaped) text; an empty field has no repetitions. For MSH, field 1 is
    /// the field separator and field 2 the encoding characters, each kept whole.
    /// </summary>
    public abstract class AbstractSegment : IStructure
    {
        internal string Name;
        internal AbstractMessage Owner;
        internal readonly List<List<List<List<string>>>> Fields = new();

        internal Delimiters Delimiters => Owner?.Delimiters ?? Delimiters.Default;

        internal int Repetitions(int field) => field >= 1 && field <= Fields.Count ? Fields[field - 1].Count : 0;

        /// <summary>Raw text at a position (all 1-based but rep, which is 0-based); "" when absent.</summary>
        internal string Raw(int field, int rep, int component, int sub)
        {
            if (field < 1 || field > Fields.Count) return string.Empty;
            var reps = Fields[field - 1];
            if (rep < 0 || rep >= reps.Count) return string.Empty;
            var comps = reps[rep];
            if (component < 1 || component > comps.Count) return string.Empty;
            var subs = comps[component - 1];
            if (sub < 1 || sub > subs.Count) return string.Empty;
            return subs[sub - 1];
        }

        /// <summary>Unescaped value at a position, or null when empty.</summary>
        internal string Get(int field, int rep = 0, int component = 1, int sub = 1)
        {
            string raw = Raw(field, rep, component, sub);
            if (string.IsNullOrEmpty(raw)) return null;
            return Name == "MSH" && field <= 2 ? raw : Delimiters.Unescape(raw);
        }

        /// <summary>A typed view of one repetition of a field.</summary>
        protected T F<T>(int field, int rep = 0) where T : AbstractType, new()
            => new T { Segment = this, Field = field, Rep = rep };

        /// <summary>Typed views of all repetitions of a field (none for an empty field).</summary>
        protected T[] FAll<T>(int field) where T : AbstractType, new()
            => Enumerable.Range(0, Repetitions(field)).Select(r => F<T>(field, r)).ToArray();
    }

    /// <summary>Any segment that has no typed class here.</summary>
    internal sealed class GenericSegment : AbstractSegment { }

    /// <summary>A message: its segments in order, its delimiters and its version.</summary>
    public abstract class AbstractMessage : IMessage
    {
        internal readonly List<AbstractSegment> Segments = new();
        internal Delimiters Delimiters = Delimiters.Default;
        internal string VersionId;

        public string[] Names => Segments.Select(s => s.Name).Distinct().ToArray();

        public string Version => VersionId;

        public IStructure GetStructure(string name) => Segments.FirstOrDefault(s => s.Name == name);

        /// <summary>The first segment of that name, or an empty one (not added) when there is none.</summary>
        protected T Segment<T>(string name) where T : AbstractSegment, new()
            => Segments.OfType<T>().FirstOrDefault(s => s.Name == name) ?? new T { Name = name, Owner = this };

        /// <summary>All segments of that name.</summary>
        protected T[] AllSegments<T>(string name) where T : AbstractSegment
            => Segments.OfType<T>().Where(s => s.Name == name).ToArray();

        /// <summary>Unescaped value of the first such segment's field (component 1), for the MLLP client.</summary>
        internal string GetValue(string segment, int field)
            => Segments.FirstOrDefault(s => s.Name == segment)?.Get(field);
    }

    /// <summary>A message whose structure has no typed class here.</summary>
    internal sealed class GenericMessage : AbstractMessage { }

    /// <summary>
    /// A typed view of a place in a segment: one repetition of a field, or (when nested in a
    /// composite) one of its components or subcomponents.
    /// </summary>
    public abstract class AbstractType
    {
        internal AbstractSegment Segment;
        internal int Field, Rep, Component, Sub;   // Component/Sub 0: the view spans that level
        internal bool Missing;                     // nested deeper than subcomponents

        /// <summary>The child at a 1-based index, one level down.</summary>
        protected T C<T>(int index) where T : AbstractType, new()
        {
            var t = new T { Segment = Segment, Field = Field, Rep = Rep, Component = Component, Sub = Sub, Missing = Missing };
            if (Component == 0) t.Component = index;
            else if (Sub == 0) t.Sub = index;
            else if (index != 1) t.Missing = true;
            return t;
        }
    }

    /// <summary>A composite data type (CE, CX, XPN …).</summary>
    public abstract class AbstractComposite : AbstractType { }

    /// <summary>A primitive data type: its value is the first component's first subcomponent.</summary>
    public abstract class AbstractPrimitive : AbstractType
    {
        /// <summary>The unescaped text, or null when empty.</summary>
        public string Value => Missing || Segment == null
            ? null
            : Segment.Get(Field, Rep, Component == 0 ? 1 : Component, Sub == 0 ? 1 : Sub);

        /// <summary>
        /// Reads an HL7 date/time, YYYY[MM[DD[HH[MM[SS[.S…]]]]]][+/-ZZZZ], as its local parts
        /// (the offset is ignored); null when empty.
        /// </summary>
        protected DateTime? ParseDateTime()
        {
            string v = Value?.Trim();
            if (string.IsNullOrEmpty(v)) return null;
            int zone = v.IndexOfAny(new[] { '+', '-' });
            if (zone >= 0) v = v.Substring(0, zone);
            string frac = null;
            int dot = v.IndexOf('.');
            if (dot >= 0) { frac = v.Substring(dot + 1); v = v.Substring(0, dot); }
            if (v.Length < 4 || v.Length > 14 || v.Length % 2 == 1 || !v.All(char.IsAsciiDigit))
                throw new HL7Exception($"Not an HL7 date/time: '{Value}'.");
            int Part(int start, int fallback) => v.Length >= start + 2 ? int.Parse(v.AsSpan(start, 2)) : fallback;
            var result = new DateTime(int.Parse(v.AsSpan(0, 4)), Part(4, 1), Part(6, 1), Part(8, 0), Part(10, 0), Part(12, 0));
            if (!string.IsNullOrEmpty(frac) && frac.All(char.IsAsciiDigit))
                result = result.AddTicks((long)(double.Parse("0." + frac, System.Globalization.CultureInfo.InvariantCulture) * TimeSpan.TicksPerSecond));
            return result;
        }
    }
}

namespace NHapi.Base.Parser
{
    /// <summary>Parses and encodes HL7 v2 ER7 ("pipe") text.</summary>
    public class PipeParser
    {
        private static readonly char[] Blank = { ' ', '\t', '\v', '\u001c', '\uFEFF' };

        /// <summary>
        /// Parses ER7 text. Segments are split on CR, LF or CRLF (blank lines and MLLP frame
        /// characters are skipped); the first must be MSH, whose MSH-1 and MSH-2 give the
        /// delimiters. The class is picked from MSH-12 (version) and MSH-9 (type^trigger^structure),
        /// e.g. NHapi.Model.V25.Message.ADT_A01; a structure with no class here gives a generic
        /// message. Throws HL7Exception for text that is not such a message.
        /// </summary>
        public IMessage Parse(string message)
        {
            var lines = (message ?? string.Empty)
                .Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None)
                .Where(l => l.Trim(Blank).Length > 0)
                .ToList();
            if (lines.Count == 0) throw new HL7Exception("The message is empty.");
            lines[0] = lines[0].TrimStart(Blank);
            string first = lines[0];
            if (!first.StartsWith("MSH") || first.Length < 5)
                throw new HL7Exception("The message does not start with an MSH segment.");

            char fieldSeparator = first[3];
            int msh2End = first.IndexOf(fieldSeparator, 4);
            var delimiters = new Delimiters(fieldSeparator, msh2End < 0 ? first.Substring(4) : first.Substring(4, msh2End - 4));
            if (delimiters.Msh2.Length < 4 || delimiters.Msh2.IndexOf(fieldSeparator) >= 0 || char.IsLetterOrDigit(fieldSeparator))
                throw new HL7Exception($"Invalid delimiters in MSH: '{fieldSeparator}{delimiters.Msh2}'.");

            var msh = new GenericSegment();
            Fill(msh, first, delimiters);
            string version = msh.Get(12);
            string ns = ModelRegistry.Namespace(version)
                ?? throw new HL7Exception($"Unsupported HL7 version (MSH-12) '{version}'.");
            string structure = ModelRegistry.Structure(msh.Get(9, 0, 1), msh.Get(9, 0, 2), msh.Get(9, 0, 3));
            var result = ModelRegistry.CreateMessage(ns, structure);
            result.Delimiters = delimiters;
            result.VersionId = version;

            foreach (var line in lines)
            {
                string name = line.Length >= 3 ? line.Substring(0, 3) : line;
                if (name.Length != 3 || !name.All(c => char.IsAsciiLetterUpper(c) || char.IsAsciiDigit(c))
                    || (line.Length > 3 && line[3] != fieldSeparator))
                    throw new HL7Exception($"Invalid segment: '{line}'.");
                var segment = ModelRegistry.CreateSegment(ns, name);
                Fill(segment, line, delimiters);
                segment.Owner = result;
                result.Segments.Add(segment);
            }
            return result;
        }

        /// <summary>Encodes a message as ER7, each segment ended by CR.</summary>
        public string Encode(IMessage source)
        {
            if (source is not AbstractMessage message)
                throw new HL7Exception("Only messages made by this parser can be encoded.");
            var d = message.Delimiters;
            var sb = new StringBuilder();
            foreach (var segment in message.Segments)
            {
                sb.Append(segment.Name);
                bool isMsh = segment.Name == "MSH";
                for (int f = 0; f < segment.Fields.Count; f++)
                {
                    if (isMsh && f == 0) { sb.Append(d.Field); continue; }      // MSH-1 is the separator itself
                    if (!isMsh) sb.Append(d.Field);
                    else if (f > 1) sb.Append(d.Field);
                    sb.Append(string.Join(d.Repetition, segment.Fields[f].Select(rep =>
                        string.Join(d.Component, rep.Select(comp => string.Join(d.Subcomponent, comp))))));
                }
                sb.Append('\r');
            }
            return sb.ToString();
        }

        private static void Fill(AbstractSegment segment, string line, Delimiters d)
        {
            segment.Name = line.Substring(0, 3);
            segment.Fields.Clear();
            if (line.Length <= 3) return;
            var parts = line.Substring(4).Split(d.Field);
            int index = 0;
            if (segment.Name == "MSH")
            {
                segment.Fields.Add(Whole(d.Field.ToString()));
                segment.Fields.Add(Whole(parts[0]));
                index = 1;
            }
            for (; index < parts.Length; index++)
            {
                segment.Fields.Add(parts[index].Length == 0
                    ? new List<List<List<string>>>()
                    : parts[index].Split(d.Repetition).Select(rep =>
                        rep.Split(d.Component).Select(comp => comp.Split(d.Subcomponent).ToList()).ToList()).ToList());
            }
        }

        private static List<List<List<string>>> Whole(string raw) => new() { new() { new() { raw } } };
    }
}
