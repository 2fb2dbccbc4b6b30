/*
 * Represents a patient-bound list query as a protobuf message whose only known field is an
 * optional PatientInfo under field number 1; anything else read from the wire is kept as unknown
 * fields. WriteTo and MergeFrom(CodedInputStream) hand off to the IBufferMessage members, which
 * write or read tag 10 and pass everything else through the unknown-field set, while CalculateSize
 * counts exactly the bytes the writer emits. Clone, Equals and GetHashCode each cover both the
 * patient and the unknown fields. The trailing members plug the message into the query pipeline by
 * wrapping it in a CQContainer and decoding a result container's bytes as a UTF-8 string.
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
public sealed class KbsListQuery : IQuery<string>, ICQMessageWithPatient, IMessage<KbsListQuery>, IBufferMessage {
    /// <summary>
    /// Holds wire fields this type has no case for, so they are written back out on
    /// re-serialisation instead of being lost.
    /// </summary>
    private UnknownFieldSet? _unknownFields;

    public const int PatientFieldNumber = 1;

    private PatientInfo? patient_;

    /// <summary>
    /// One shared parser; its factory supplies a fresh empty instance for every parse.
    /// </summary>
    private static readonly MessageParser<KbsListQuery> _parser = new(() => new KbsListQuery());

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static MessageParser<KbsListQuery> Parser => _parser;

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[8];

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    MessageDescriptor IMessage.Descriptor => Descriptor;

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public KbsListQuery() { }

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public KbsListQuery(KbsListQuery other) : this() {
        // Clone is called on the patient rather than copying the reference, so the two instances
        // never share one PatientInfo object.
        patient_ = other.patient_ != null ? other.patient_.Clone() : null;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public KbsListQuery Clone() {
        return new KbsListQuery(this);
    }

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PatientInfo? Patient {
        get { return patient_; }
        set { patient_ = value;}
    }

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object? other) {
        return Equals(other as KbsListQuery);
    }

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(KbsListQuery? other) {
        if (ReferenceEquals(other, null)) {
            return false;
        }

        if (ReferenceEquals(other, this)) {
            return true;
        }
        // The static object.Equals handles a null on either side, and two missing patients count
        // as equal.
        if (!Equals(Patient, other.Patient)) return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
        // Each present part is XORed into a seed of 1, so an empty message hashes to 1.
        int hash = 1;
        if (patient_ != null) hash ^= Patient.GetHashCode();
        if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }
    
    

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
        // This JSON form is also what the DebuggerDisplay attribute shows.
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
            // Tag 10 is field 1 with wire type 2 (length-delimited): (1 << 3) | 2 = 10.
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
            // One byte for tag 10 plus ComputeMessageSize, which counts the length prefix and the
            // body; a 20-byte patient body gives 1 + 1 + 20 = 22.
            size += 1 + CodedOutputStream.ComputeMessageSize(Patient);
        }
        if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(KbsListQuery? other) {
        if (other == null) {
            return;
        }
        if (other.patient_ != null) {
            // A new PatientInfo is created and merged into, so this message never takes over the
            // other's PatientInfo reference.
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
        // ReadTag returns 0 at the end of input, which ends the loop.
        while ((tag = input.ReadTag()) != 0) {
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
                        // If field 1 appears more than once, later occurrences merge into the same
                        // PatientInfo instead of replacing it.
                        Patient = new PatientInfo();
                    }
                    input.ReadMessage(Patient);
                    break;
                }
            }
        }
    }


    /// <summary>
    /// Null when no patient is set.
    /// </summary>
    public string? PatientId => Patient?.Id;

    public CQResultContainer? ClearSensibleData(CQResultContainer? result)
        => result?.ClearSensibleData();

    /// <summary>
    /// Returns a full copy with the patient still attached.
    /// </summary>
    public ICQMessage ClearSensibleData() => Clone();

    public CQContainer CreateContainer() => new() { KbsListQuery = this };

    /// <summary>
    /// Decodes the result payload as UTF-8; a null container yields null rather than an empty
    /// string.
    /// </summary>
    public string? GetResult(CQResultContainer? resultContainer)
        => resultContainer?.Bytes.ToStringUtf8();

    /// <summary>
    /// Untyped ICQMessage entry point that forwards to the string-returning overload.
    /// </summary>
    object? ICQMessage.GetResult(CQResultContainer? resultContainer) => GetResult(resultContainer);
}
