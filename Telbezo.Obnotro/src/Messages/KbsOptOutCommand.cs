/*
 * Carries an opt-out command for one patient as a protobuf message whose only known field is an
 * optional PatientInfo under field number 1; other wire fields are kept as unknown fields and
 * written back unchanged. Serialising goes from WriteTo to InternalWriteTo and parsing from
 * MergeFrom(CodedInputStream) to InternalMergeFrom, with CalculateSize matching the writer's
 * layout byte for byte. Past the protobuf members, the command wraps itself in a CQContainer under
 * the KbsOptOut entry, reads a boolean success flag from a result container, and builds its
 * ClearSensibleData copy through CloneWithoutPatient.
 */
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using Telbezo.Obnotro.Model;

#region Design notes
// https://protobuf.dev/reference/csharp/generated-code/
// https://github.com/protocolbuffers/protobuf/tree/main/csharp
#endregion

namespace Telbezo.Obnotro.Messages;

[DebuggerDisplay("{ToString(),nq}")]
public sealed class KbsOptOutCommand : ICommand, ICQMessageWithPatient, IMessage<KbsOptOutCommand>, IBufferMessage {
    /// <summary>
    /// Fields from the wire with no matching case land here so that re-serialising keeps them.
    /// </summary>
    private UnknownFieldSet? _unknownFields;

    public const int PatientFieldNumber = 1;

    private PatientInfo? patient_;

    /// <summary>
    /// Shared parser whose factory yields a new empty command for each parse.
    /// </summary>
    private static readonly MessageParser<KbsOptOutCommand> _parser = new(() => new KbsOptOutCommand());

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static MessageParser<KbsOptOutCommand> Parser => _parser;

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[3];

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    MessageDescriptor IMessage.Descriptor => Descriptor;

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public KbsOptOutCommand() { }

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public KbsOptOutCommand(KbsOptOutCommand other) : this() {
        // The patient is cloned, not shared, so the copy and the source never point at the same
        // PatientInfo.
        patient_ = other.patient_ != null ? other.patient_.Clone() : null;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public KbsOptOutCommand Clone() {
        return new KbsOptOutCommand(this);
    }

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PatientInfo Patient {
        get { return patient_; }
        set { patient_ = value;}
    }

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
        return Equals(other as KbsOptOutCommand);
    }

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(KbsOptOutCommand other) {
        if (ReferenceEquals(other, null)) {
            return false;
        }

        if (ReferenceEquals(other, this)) {
            return true;
        }
        // object.Equals tolerates null on either side; both patients missing counts as a match.
        if (!Equals(Patient, other.Patient)) return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
        int hash = 1;
        // Present parts are XORed into a seed of 1; with no patient and no unknown fields the hash
        // is 1.
        if (patient_ != null) hash ^= Patient.GetHashCode();
        if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
        // JSON diagnostic text, also used by the DebuggerDisplay attribute.
        return JsonFormatter.ToDiagnosticString(this);
    }

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(CodedOutputStream output) {
        output.WriteRawMessage(this);
    }

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void IBufferMessage.InternalWriteTo(ref WriteContext output) {
        if (patient_ != null) {
            // 10 encodes field 1 with the length-delimited wire type: (1 << 3) | 2.
            output.WriteRawTag(10);
            output.WriteMessage(Patient);
        }
        if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
        }
    }

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
        int size = 0;
        if (patient_ != null) {
            // The leading 1 is the single tag byte; ComputeMessageSize adds the length prefix and
            // the body, so a 5-byte body gives 1 + 1 + 5 = 7.
            size += 1 + CodedOutputStream.ComputeMessageSize(Patient);
        }
        if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(KbsOptOutCommand other) {
        if (other == null) {
            return;
        }
        if (other.patient_ != null) {
            // Creating an own PatientInfo before merging keeps this command from holding the
            // other's instance.
            if (patient_ == null) {
                Patient = new PatientInfo();
            }
            Patient.MergeFrom(other.Patient);
        }
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(CodedInputStream input) {
        input.ReadRawMessage(this);
    }

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void IBufferMessage.InternalMergeFrom(ref ParseContext input) {
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
            // Wire type 4 ends a group; returning here leaves the enclosing reader to consume that
            // tag.
            if ((tag & 7) == 4) {
                // Abort on any end group tag.
                return;
            }
            switch (tag) {
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                case 10: {
                    if (patient_ == null) {
                        // A second field 1 in the same input merges into the existing PatientInfo
                        // rather than replacing it.
                        Patient = new PatientInfo();
                    }
                    input.ReadMessage(Patient);
                    break;
                }
            }
        }
    }


    /// <summary>
    /// Explicit ICQMessage member, so it is only reachable through that interface; null when no
    /// patient is set.
    /// </summary>
    string? ICQMessage.PatientId => Patient?.Id;

    public CQContainer CreateContainer() => new() { KbsOptOut = this };

    /// <summary>
    /// A null container counts as failure and returns false.
    /// </summary>
    public bool GetResult(CQResultContainer? resultContainer) => resultContainer?.Success ?? false;

    /// <summary>
    /// Boxes the boolean result for callers that only know ICQMessage.
    /// </summary>
    object ICQMessage.GetResult(CQResultContainer? resultContainer) => GetResult(resultContainer);

    public CQResultContainer? ClearSensibleData(CQResultContainer? result)
        => result?.ClearSensibleData();
    /// <summary>
    /// Unlike the list query, which returns a plain Clone, this uses CloneWithoutPatient.
    /// </summary>
    public ICQMessage ClearSensibleData()
        => this.CloneWithoutPatient();
}
