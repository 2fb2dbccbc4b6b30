// Typed messages, segments and data types of the nHapi stand-in (see NHapi.cs): only what
// Telbezo.Obnotro/src/Hl7 reads. Every accessor reads the generic fields of its segment at the
// HL7 position named in its comment. Versions 2.5.1 to 2.8.1 reuse the 2.5 data type classes.
using NHapi.Base.Model;

namespace NHapi.Base.Model
{
    /// <summary>Which class the parser makes for a version, message structure and segment name.</summary>
    internal static class ModelRegistry
    {
        private static readonly Dictionary<string, string> Versions = new()
        {
            ["2.1"] = "V21", ["2.2"] = "V22", ["2.3"] = "V23", ["2.3.1"] = "V231", ["2.4"] = "V24",
            ["2.5"] = "V25", ["2.5.1"] = "V251", ["2.6"] = "V26", ["2.7"] = "V27", ["2.7.1"] = "V271",
            ["2.8"] = "V28", ["2.8.1"] = "V281",
        };

        // Trigger events that share another event's message structure (HL7 2.5 event table).
        private static readonly Dictionary<string, string> SharedStructures = new()
        {
            ["ADT_A11"] = "ADT_A09",
            ["QBP_Q22"] = "QBP_Q21", ["QBP_Q23"] = "QBP_Q21",
        };

        /// <summary>
        /// Only these structures get typed classes; any other version and structure pair, such as
        /// V25 ORU_R01 or a V21 ACK, is built as a GenericMessage here, whereas nHapi ships typed
        /// classes for them.
        /// </summary>
        private static readonly Dictionary<(string, string), Func<AbstractMessage>> Messages = new()
        {
            [("V23", "ACK")] = () => new NHapi.Model.V23.Message.ACK(),
            [("V231", "ACK")] = () => new NHapi.Model.V231.Message.ACK(),
            [("V24", "ACK")] = () => new NHapi.Model.V24.Message.ACK(),
            [("V25", "ACK")] = () => new NHapi.Model.V25.Message.ACK(),
            [("V25", "ADT_A01")] = () => new NHapi.Model.V25.Message.ADT_A01(),
            [("V25", "ADT_A02")] = () => new NHapi.Model.V25.Message.ADT_A02(),
            [("V25", "ADT_A03")] = () => new NHapi.Model.V25.Message.ADT_A03(),
            [("V25", "ADT_A09")] = () => new NHapi.Model.V25.Message.ADT_A09(),
            [("V25", "QBP_Q21")] = () => new NHapi.Model.V25.Message.QBP_Q21(),
            [("V251", "ACK")] = () => new NHapi.Model.V251.Message.ACK(),
        };

        /// <summary>
        /// Only PID, MSA and ERR are typed, so MSH, EVN and every other segment become
        /// GenericSegment, as do ERR in 2.5.1 and MSA and ERR in 2.1, 2.2 and 2.6 onward; nHapi
        /// gives each of these its own typed segment class.
        /// </summary>
        private static readonly Dictionary<(string, string), Func<AbstractSegment>> Segments = new()
        {
            [("V21", "PID")] = () => new NHapi.Model.V21.Segment.PID(),
            [("V22", "PID")] = () => new NHapi.Model.V22.Segment.PID(),
            [("V23", "PID")] = () => new NHapi.Model.V23.Segment.PID(),
            [("V23", "MSA")] = () => new NHapi.Model.V23.Segment.MSA(),
            [("V23", "ERR")] = () => new NHapi.Model.V23.Segment.ERR(),
            [("V231", "PID")] = () => new NHapi.Model.V231.Segment.PID(),
            [("V231", "MSA")] = () => new NHapi.Model.V231.Segment.MSA(),
            [("V231", "ERR")] = () => new NHapi.Model.V231.Segment.ERR(),
            [("V24", "PID")] = () => new NHapi.Model.V24.Segment.PID(),
            [("V24", "MSA")] = () => new NHapi.Model.V24.Segment.MSA(),
            [("V24", "ERR")] = () => new NHapi.Model.V24.Segment.ERR(),
            [("V25", "PID")] = () => new NHapi.Model.V25.Segment.PID(),
            [("V25", "MSA")] = () => new NHapi.Model.V25.Segment.MSA(),
            [("V25", "ERR")] = () => new NHapi.Model.V25.Segment.ERR(),
            [("V251", "PID")] = () => new NHapi.Model.V251.Segment.PID(),
            [("V251", "MSA")] = () => new NHapi.Model.V251.Segment.MSA(),
            [("V26", "PID")] = () => new NHapi.Model.V26.Segment.PID(),
            [("V27", "PID")] = () => new NHapi.Model.V27.Segment.PID(),
            [("V271", "PID")] = () => new NHapi.Model.V271.Segment.PID(),
            [("V28", "PID")] = () => new NHapi.Model.V28.Segment.PID(),
            [("V281", "PID")] = () => new NHapi.Model.V281.Segment.PID(),
        };

        /// <summary>"2.3.1" → "V231"; null for a version this stand-in does not know.</summary>
        public static string Namespace(string version)
            => version != null && Versions.TryGetValue(version.Trim(), out var ns) ? ns : null;

        /// <summary>The structure from MSH-9: ACK for any acknowledgement, else MSH-9.3, else type_trigger.</summary>
        public static string Structure(string type, string trigger, string structure)
        {
            if (type == "ACK") return "ACK";
            if (!string.IsNullOrEmpty(structure)) return structure;
            if (string.IsNullOrEmpty(type)) throw new NHapi.Base.HL7Exception("MSH-9 has no message type.");
            string name = string.IsNullOrEmpty(trigger) ? type : type + "_" + trigger;
            return SharedStructures.TryGetValue(name, out var shared) ? shared : name;
        }

        public static AbstractMessage CreateMessage(string ns, string structure)
            => Messages.TryGetValue((ns, structure), out var make) ? make() : new GenericMessage();

        public static AbstractSegment CreateSegment(string ns, string name)
            => Segments.TryGetValue((ns, name), out var make) ? make() : new GenericSegment();
    }
}

// ---------------------------------------------------------------- 2.1
namespace NHapi.Model.V21.Datatype
{
    /// <summary>Date YYYYMMDD; a missing part reads as 0.</summary>
    public class DT : AbstractPrimitive
    {
        public int Year => Part(0, 4);
        public int Month => Part(4, 2);
        public int Day => Part(6, 2);
        private int Part(int start, int length)
            => Value is { } v && v.Length >= start + length && int.TryParse(v.AsSpan(start, length), out int n) ? n : 0;
    }
}
namespace NHapi.Model.V21.Segment
{
    using NHapi.Model.V21.Datatype;
    public class PID : AbstractSegment
    {
        public DT DATEOFBIRTH => F<DT>(7);                                        // PID-7
    }
}

// ---------------------------------------------------------------- 2.2
namespace NHapi.Model.V22.Datatype
{
    public class DTM : AbstractPrimitive { public DateTime? GetAsDate() => ParseDateTime(); }
    public class TS : AbstractComposite { public DTM TimeOfAnEvent => C<DTM>(1); }
}
namespace NHapi.Model.V22.Segment
{
    using NHapi.Model.V22.Datatype;
    public class PID : AbstractSegment
    {
        public TS DateOfBirth => F<TS>(7);                                        // PID-7
    }
}

// ---------------------------------------------------------------- 2.3
namespace NHapi.Model.V23.Datatype
{
    public class ST : AbstractPrimitive { }
    public class ID : AbstractPrimitive { }
    public class DTM : AbstractPrimitive { public DateTime? GetAsDate() => ParseDateTime(); }
    public class TS : AbstractComposite { public DTM TimeOfAnEvent => C<DTM>(1); }
    public class CE : AbstractComposite { public ST Identifier => C<ST>(1); public ST Text => C<ST>(2); }
    /// <summary>Error code and location: segment, sequence, field position, code (CE).</summary>
    public class ELD : AbstractComposite { public CE CodeIdentifyingError => C<CE>(4); }
    public class XPN : AbstractComposite { public ST FamilyName => C<ST>(1); public ST GivenName => C<ST>(2); }
}
namespace NHapi.Model.V23.Segment
{
    using NHapi.Model.V23.Datatype;
    public class MSA : AbstractSegment
    {
        public ID AcknowledgementCode => F<ID>(1);                                // MSA-1
        public ST TextMessage => F<ST>(3);                                        // MSA-3
    }
    public class ERR : AbstractSegment
    {
        public ELD[] GetErrorCodeAndLocation() => FAll<ELD>(1);                   // ERR-1, repeating
    }
    public class PID : AbstractSegment
    {
        public TS DateOfBirth => F<TS>(7);                                        // PID-7
        public XPN[] GetPatientName() => FAll<XPN>(5);                            // PID-5, repeating
    }
}
namespace NHapi.Model.V23.Message
{
    using NHapi.Model.V23.Segment;
    /// <summary>
    /// Here, as in the 2.3.1 and 2.4 ACK, ERR yields null for an ACK without an ERR segment,
    /// whereas nHapi's ACK creates and returns an empty ERR segment when it is first read.
    /// </summary>
    public class ACK : AbstractMessage
    {
        public MSA MSA => Segment<MSA>("MSA");
        /// <summary>The ERR segment, or null when the ACK has none.</summary>
        public ERR ERR => AllSegments<ERR>("ERR").FirstOrDefault();
    }
}

// ---------------------------------------------------------------- 2.3.1
namespace NHapi.Model.V231.Datatype
{
    public class ST : AbstractPrimitive { }
    public class ID : AbstractPrimitive { }
    public class DTM : AbstractPrimitive { public DateTime? GetAsDate() => ParseDateTime(); }
    public class TS : AbstractComposite { public DTM TimeOfAnEvent => C<DTM>(1); }
    public class CE : AbstractComposite { public ST Identifier => C<ST>(1); public ST Text => C<ST>(2); }
    public class ELD : AbstractComposite { public CE CodeIdentifyingError => C<CE>(4); }
    public class HD : AbstractComposite { public ST UniversalID => C<ST>(2); }
    public class CX : AbstractComposite { public ST ID => C<ST>(1); public HD AssigningAuthority => C<HD>(4); }
    public class FN : AbstractComposite { public ST FamilyName => C<ST>(1); }
    public class XPN : AbstractComposite { public FN FamilyLastName => C<FN>(1); public ST GivenName => C<ST>(2); }
}
namespace NHapi.Model.V231.Segment
{
    using NHapi.Model.V231.Datatype;
    public class MSA : AbstractSegment
    {
        public ID AcknowledgementCode => F<ID>(1);                                // MSA-1
        public ST TextMessage => F<ST>(3);                                        // MSA-3
    }
    public class ERR : AbstractSegment
    {
        public ELD[] GetErrorCodeAndLocation() => FAll<ELD>(1);                   // ERR-1, repeating
    }
    public class PID : AbstractSegment
    {
        public CX[] GetPatientIdentifierList() => FAll<CX>(3);                    // PID-3, repeating
        public XPN[] GetPatientName() => FAll<XPN>(5);                            // PID-5, repeating
        public TS DateTimeOfBirth => F<TS>(7);                                    // PID-7
    }
}
namespace NHapi.Model.V231.Message
{
    using NHapi.Model.V231.Segment;
    public class ACK : AbstractMessage
    {
        public MSA MSA => Segment<MSA>("MSA");
        /// <summary>The ERR segment, or null when the ACK has none.</summary>
        public ERR ERR => AllSegments<ERR>("ERR").FirstOrDefault();
    }
}

// ---------------------------------------------------------------- 2.4
namespace NHapi.Model.V24.Datatype
{
    public class ST : AbstractPrimitive { }
    public class ID : AbstractPrimitive { }
    public class DTM : AbstractPrimitive { public DateTime? GetAsDate() => ParseDateTime(); }
    public class TS : AbstractComposite { public DTM TimeOfAnEvent => C<DTM>(1); }
    public class CE : AbstractComposite { public ST Identifier => C<ST>(1); public ST Text => C<ST>(2); }
    public class ELD : AbstractComposite { public CE CodeIdentifyingError => C<CE>(4); }
    public class HD : AbstractComposite { public ST UniversalID => C<ST>(2); }
    public class CX : AbstractComposite { public ST ID => C<ST>(1); public HD AssigningAuthority => C<HD>(4); }
    public class FN : AbstractComposite { public ST Surname => C<ST>(1); }
    public class XPN : AbstractComposite { public FN FamilyName => C<FN>(1); public ST GivenName => C<ST>(2); }
}
namespace NHapi.Model.V24.Segment
{
    using NHapi.Model.V24.Datatype;
    public class MSA : AbstractSegment
    {
        public ID AcknowledgementCode => F<ID>(1);                                // MSA-1
        public ST TextMessage => F<ST>(3);                                        // MSA-3
    }
    public class ERR : AbstractSegment
    {
        public ELD[] GetErrorCodeAndLocation() => FAll<ELD>(1);                   // ERR-1, repeating
    }
    public class PID : AbstractSegment
    {
        public CX[] GetPatientIdentifierList() => FAll<CX>(3);                    // PID-3, repeating
        public XPN[] GetPatientName() => FAll<XPN>(5);                            // PID-5, repeating
        public TS DateTimeOfBirth => F<TS>(7);                                    // PID-7
    }
}
namespace NHapi.Model.V24.Message
{
    using NHapi.Model.V24.Segment;
    public class ACK : AbstractMessage
    {
        public MSA MSA => Segment<MSA>("MSA");
        /// <summary>The ERR segment, or null when the ACK has none.</summary>
        public ERR ERR => AllSegments<ERR>("ERR").FirstOrDefault();
    }
}

// ---------------------------------------------------------------- 2.5 (data types shared up to 2.8.1)
namespace NHapi.Model.V25.Datatype
{
    public class ST : AbstractPrimitive { }
    public class ID : AbstractPrimitive { }
    public class DTM : AbstractPrimitive { public DateTime? GetAsDate() => ParseDateTime(); }
    public class TS : AbstractComposite { public DTM Time => C<DTM>(1); }
    public class CE : AbstractComposite { public ST Identifier => C<ST>(1); public ST Text => C<ST>(2); }
    public class ELD : AbstractComposite { public CE CodeIdentifyingError => C<CE>(4); }
    public class HD : AbstractComposite { public ST UniversalID => C<ST>(2); }
    public class CX : AbstractComposite { public ST IDNumber => C<ST>(1); public HD AssigningAuthority => C<HD>(4); }
    public class FN : AbstractComposite { public ST Surname => C<ST>(1); }
    public class XPN : AbstractComposite { public FN FamilyName => C<FN>(1); public ST GivenName => C<ST>(2); }
}
namespace NHapi.Model.V25.Segment
{
    using NHapi.Model.V25.Datatype;
    public class MSA : AbstractSegment
    {
        public ID AcknowledgmentCode => F<ID>(1);                                 // MSA-1
        public ST TextMessage => F<ST>(3);                                        // MSA-3
    }
    public class ERR : AbstractSegment
    {
        public ELD[] GetErrorCodeAndLocation() => FAll<ELD>(1);                   // ERR-1, repeating
    }
    public class PID : AbstractSegment
    {
        public CX[] GetPatientIdentifierList() => FAll<CX>(3);                    // PID-3, repeating
        public XPN[] GetPatientName() => FAll<XPN>(5);                            // PID-5, repeating
        public TS DateTimeOfBirth => F<TS>(7);                                    // PID-7
    }
}
namespace NHapi.Model.V25.Message
{
    using NHapi.Model.V25.Segment;
    public class ACK : AbstractMessage
    {
        public MSA MSA => Segment<MSA>("MSA");
        /// <summary>All ERR segments (none when the ACK has none).</summary>
        public IEnumerable<ERR> ERRs => AllSegments<ERR>("ERR");
    }
    /// <summary>
    /// These structures have empty bodies here and expose no segment properties, unlike nHapi's,
    /// whose ADT_A01 offers MSH, EVN, PID and the rest; here their segments are reached only
    /// through GetStructure.
    /// </summary>
    public class ADT_A01 : AbstractMessage { }
    public class ADT_A02 : AbstractMessage { }
    public class ADT_A03 : AbstractMessage { }
    /// <summary>Also the structure of A11.</summary>
    public class ADT_A09 : AbstractMessage { }
    /// <summary>Structure of QBP^Q21/Q22/Q23.</summary>
    public class QBP_Q21 : AbstractMessage { }
}

// ---------------------------------------------------------------- 2.5.1
namespace NHapi.Model.V251.Segment
{
    using NHapi.Model.V25.Datatype;
    public class MSA : AbstractSegment
    {
        public ID AcknowledgmentCode => F<ID>(1);                                 // MSA-1
        public ST TextMessage => F<ST>(3);                                        // MSA-3
        public CE ErrorCondition => F<CE>(6);                                     // MSA-6
    }
    public class PID : AbstractSegment
    {
        public CX[] GetPatientIdentifierList() => FAll<CX>(3);                    // PID-3, repeating
        public XPN[] GetPatientName() => FAll<XPN>(5);                            // PID-5, repeating
        public TS DateTimeOfBirth => F<TS>(7);                                    // PID-7
    }
}
namespace NHapi.Model.V251.Message
{
    using NHapi.Model.V251.Segment;
    /// <summary>
    /// This ACK has no ERR accessor, and 2.5.1 ERR segments parse as GenericSegment; nHapi's 2.5.1
    /// ACK also exposes its ERR segments.
    /// </summary>
    public class ACK : AbstractMessage
    {
        public MSA MSA => Segment<MSA>("MSA");
    }
}

// ---------------------------------------------------------------- 2.6 to 2.8.1: PID-7 is a DTM
namespace NHapi.Model.V26.Segment
{
    using NHapi.Model.V25.Datatype;
    /// <summary>
    /// Accessors from here on return NHapi.Model.V25.Datatype types, while nHapi gives 2.6 and each
    /// later version its own Datatype namespace, so code typed against, say,
    /// NHapi.Model.V26.Datatype.CX does not match these.
    /// </summary>
    public class PID : AbstractSegment
    {
        public CX[] GetPatientIdentifierList() => FAll<CX>(3);                    // PID-3, repeating
        public XPN[] GetPatientName() => FAll<XPN>(5);                            // PID-5, repeating
        public DTM DateTimeOfBirth => F<DTM>(7);                                  // PID-7
    }
}

namespace NHapi.Model.V27.Segment
{
    using NHapi.Model.V25.Datatype;
    public class PID : AbstractSegment
    {
        public CX[] GetPatientIdentifierList() => FAll<CX>(3);                    // PID-3, repeating
        public XPN[] GetPatientName() => FAll<XPN>(5);                            // PID-5, repeating
        public DTM DateTimeOfBirth => F<DTM>(7);                                  // PID-7
    }
}

namespace NHapi.Model.V271.Segment
{
    using NHapi.Model.V25.Datatype;
    public class PID : AbstractSegment
    {
        public CX[] GetPatientIdentifierList() => FAll<CX>(3);                    // PID-3, repeating
        public XPN[] GetPatientName() => FAll<XPN>(5);                            // PID-5, repeating
        public DTM DateTimeOfBirth => F<DTM>(7);                                  // PID-7
    }
}

namespace NHapi.Model.V28.Segment
{
    using NHapi.Model.V25.Datatype;
    public class PID : AbstractSegment
    {
        public CX[] GetPatientIdentifierList() => FAll<CX>(3);                    // PID-3, repeating
        public XPN[] GetPatientName() => FAll<XPN>(5);                            // PID-5, repeating
        public DTM DateTimeOfBirth => F<DTM>(7);                                  // PID-7
    }
}

namespace NHapi.Model.V281.Segment
{
    using NHapi.Model.V25.Datatype;
    public class PID : AbstractSegment
    {
        public CX[] GetPatientIdentifierList() => FAll<CX>(3);                    // PID-3, repeating
        public XPN[] GetPatientName() => FAll<XPN>(5);                            // PID-5, repeating
        public DTM DateTimeOfBirth => F<DTM>(7);                                  // PID-7
    }
}
