/*
 * Defines a protobuf-serialized query that names a patient by id string alone and reads a
 * PatientInfo out of a shared result container. CreateContainer wraps it in a CQContainer for
 * sending. GetResult takes the Patient field of the returned CQResultContainer, and
 * ClearSensibleData(result) hands that container to ClearAllData. The id is a proto3 string field,
 * so an empty string counts as unset: it is not hashed, not written, and not merged over an
 * existing value.
 */
namespace Telbezo.Obnotro.Messages;

using Google.Protobuf;
using Google.Protobuf.Reflection;
using Telbezo.Obnotro.Model;

[System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
public sealed class GetLocalPatientQuery : IQuery<PatientInfo>,
                                           ICQMessage<PatientInfo>,
                                           IMessage<GetLocalPatientQuery>,
                                           System.IEquatable<GetLocalPatientQuery>,
                                           IDeepCloneable<GetLocalPatientQuery>,
                                           IBufferMessage
{
    public const int PatientIdFieldNumber = 1;

    private static readonly MessageParser<GetLocalPatientQuery> _parser =
        new MessageParser<GetLocalPatientQuery>(() => new GetLocalPatientQuery());

    private UnknownFieldSet? _unknownFields;

    /// <summary>
    /// Starts empty, and the setter refuses null, so PatientId is never null.
    /// </summary>
    private string patientId_ = "";

    /// <summary>
    /// Exposes the id through ICQMessage explicitly. This type does not implement
    /// ICQMessageWithPatient and has no PatientInfo to read the id from.
    /// </summary>
    string ICQMessage.PatientId => PatientId;

    public CQContainer CreateContainer()
    {
        return new CQContainer
        {
            GetLocalPatient = this
        };
    }

    public PatientInfo GetResult(CQResultContainer resultContainer)
    {
        // Null when the container or its Patient field is null.
        return resultContainer?.Patient;
    }

    object ICQMessage.GetResult(CQResultContainer resultContainer)
    {
        return GetResult(resultContainer);
    }

    public CQResultContainer ClearSensibleData(CQResultContainer result)
    {
        return result?.ClearAllData();
    }

    public ICQMessage ClearSensibleData()
    {
        // Returns a deep copy holding the same id and cloned unknown fields.
        return Clone();
    }

    public static MessageParser<GetLocalPatientQuery> Parser => _parser;

    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[13];

    MessageDescriptor IMessage.Descriptor => Descriptor;

    public GetLocalPatientQuery()
    {
    }

    public GetLocalPatientQuery(GetLocalPatientQuery other) : this()
    {
        patientId_ = other.patientId_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public GetLocalPatientQuery Clone()
    {
        return new GetLocalPatientQuery(this);
    }

    public string PatientId
    {
        get => patientId_;
        // ProtoPreconditions.CheckNotNull throws ArgumentNullException on null, so assigning null
        // fails instead of storing it.
        set => patientId_ = ProtoPreconditions.CheckNotNull(value, "value");
    }

    public override bool Equals(object? other)
    {
        return Equals(other as GetLocalPatientQuery);
    }

    public bool Equals(GetLocalPatientQuery? other)
    {
        if (other is null)
        {
            return false;
        }
        if (ReferenceEquals(other, this))
        {
            return true;
        }
        // Ordinal string comparison, so an id set to "" equals one that was never set.
        if (PatientId != other.PatientId)
        {
            return false;
        }
        return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode()
    {
        var hash = 1;
        if (PatientId.Length != 0)
        {
            hash ^= PatientId.GetHashCode();
        }
        if (_unknownFields != null)
        {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }

    public override string ToString()
    {
        return JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        if (PatientId.Length != 0)
        {
            output.WriteRawTag(10);
            // Tag 10 is field 1 with the length-delimited wire type. WriteString writes the length
            // and then the UTF-8 bytes.
            output.WriteString(PatientId);
        }
        _unknownFields?.WriteTo(ref output);
    }

    public int CalculateSize()
    {
        var size = 0;
        if (PatientId.Length != 0)
        {
            // One tag byte plus what ComputeStringSize counts, length prefix included. For "abc"
            // that is 1 + 1 + 3 = 5.
            size += 1 + CodedOutputStream.ComputeStringSize(PatientId);
        }
        if (_unknownFields != null)
        {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    public void MergeFrom(GetLocalPatientQuery other)
    {
        if (other == null)
        {
            return;
        }
        // An empty id in the other message leaves this one's id as it was, and a non-empty one
        // replaces it.
        if (other.PatientId.Length != 0)
        {
            PatientId = other.PatientId;
        }
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            // Wire type 4 ends an enclosing group, so parsing stops there.
            if ((tag & 7) == 4)
            {
                return;
            }
            if (tag == 10)
            {
                // A repeated field 1 overwrites the id, so the last one on the wire wins.
                PatientId = input.ReadString();
            }
            else
            {
                // Any other tag is kept as an unknown field instead of being rejected.
                _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            }
        }
    }
}
