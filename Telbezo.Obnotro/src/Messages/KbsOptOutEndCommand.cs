/*
 * Carries the command that ends an opt-out for one patient, as a protobuf message holding an
 * optional PatientInfo under field number 1 plus any unknown wire fields. WriteTo and
 * MergeFrom(CodedInputStream) delegate to InternalWriteTo and InternalMergeFrom, which handle tag
 * 10 and route every other tag through the unknown-field set; CalculateSize must keep matching
 * that layout. Clone, Equals and GetHashCode all take both fields into account. The closing
 * members wrap the command in a CQContainer under the KbsOptOutEnd entry, turn a result container
 * into a success flag, and produce the ClearSensibleData copy through CloneWithoutPatient.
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
public sealed class KbsOptOutEndCommand : ICommand, ICQMessageWithPatient, IMessage<KbsOptOutEndCommand>, IBufferMessage {
    /// <summary>
    /// Keeps wire fields this type does not recognise, so a parse followed by a write preserves
    /// them.
    /// </summary>
    private UnknownFieldSet? _unknownFields;

    public const int PatientFieldNumber = 1;

    private PatientInfo? patient_;

    /// <summary>
    /// A single parser instance is reused; its factory creates an empty command for every parse.
    /// </summary>
    private static readonly MessageParser<KbsOptOutEndCommand> _parser = new(() => new KbsOptOutEndCommand());

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static MessageParser<KbsOptOutEndCommand> Parser => _parser;

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[4];

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    MessageDescriptor IMessage.Descriptor => Descriptor;

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public KbsOptOutEndCommand() { }

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public KbsOptOutEndCommand(KbsOptOutEndCommand other) : this() {
        // Calls Clone on the patient so source and copy never share a PatientInfo instance.
        patient_ = other.patient_ != null ? other.patient_.Clone() : null;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public KbsOptOutEndCommand Clone() {
        return new KbsOptOutEndCommand(this);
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
        return Equals(other as KbsOptOutEndCommand);
    }

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(KbsOptOutEndCommand other) {
        if (ReferenceEquals(other, null)) {
            return false;
        }

        if (ReferenceEquals(other, this)) {
            return true;
        }
        // The static object.Equals is null-aware, so a missing patient on both sides is equal and
        // on one side is not.
        if (!Equals(Patient, other.Patient)) return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
        int hash = 1;
        // XOR over a seed of 1; an instance with neither a patient nor unknown fields hashes to 1.
        if (patient_ != null) hash ^= Patient.GetHashCode();
        if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
        // Produces the JSON diagnostic text that DebuggerDisplay also shows.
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
            // Tag 10 = (field 1 << 3) | wire type 2, the length-delimited type used for nested
            // messages.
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
            // One tag byte plus ComputeMessageSize, which covers the length prefix and the body; a
            // 12-byte patient body adds 1 + 1 + 12 = 14.
            size += 1 + CodedOutputStream.ComputeMessageSize(Patient);
        }
        if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(KbsOptOutEndCommand other) {
        if (other == null) {
            return;
        }
        if (other.patient_ != null) {
            if (patient_ == null) {
                // A fresh PatientInfo is merged into, so the other command's PatientInfo reference
                // is never stored here.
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
        // A tag of 0 means the input is exhausted and stops the loop.
        while ((tag = input.ReadTag()) != 0) {
            // Wire type 4 closes a group; returning hands that tag back to the enclosing reader.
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
                        // Repeated occurrences of field 1 merge into one PatientInfo instead of
                        // the last one winning outright.
                        Patient = new PatientInfo();
                    }
                    input.ReadMessage(Patient);
                    break;
                }
            }
        }
    }
    
    /// <summary>
    /// Reachable only through ICQMessage; yields null when no patient is set.
    /// </summary>
    string? ICQMessage.PatientId => Patient?.Id;

    public CQContainer CreateContainer() => new() { KbsOptOutEnd = this };

    /// <summary>
    /// Returns false when the container is null, so a missing result reads as failure.
    /// </summary>
    public bool GetResult(CQResultContainer? resultContainer) => resultContainer?.Success ?? false;

    /// <summary>
    /// Boxes the boolean for callers working through the untyped ICQMessage interface.
    /// </summary>
    object ICQMessage.GetResult(CQResultContainer? resultContainer) => GetResult(resultContainer);


    public CQResultContainer? ClearSensibleData(CQResultContainer? result)
        => result?.ClearSensibleData();
    /// <summary>
    /// Built with CloneWithoutPatient, whereas the list query returns a plain Clone.
    /// </summary>
    public ICQMessage ClearSensibleData()
        => this.CloneWithoutPatient();
}
