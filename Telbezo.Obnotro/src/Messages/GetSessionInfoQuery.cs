/*
 * Defines a protobuf-serialized query that carries an optional patient record. It gathers the
 * session, patient and KbsInfo parts of a shared result container into one GetSessionResult.
 * CreateContainer wraps the query in a CQContainer for sending, and GetResult reads the returned
 * CQResultContainer. ClearSensibleData(result) hands the container to its own ClearSensibleData.
 * Serialization, merging, equality and hashing look only at the patient field and at any unknown
 * fields kept from parsing. GetSessionResult is a plain holder whose values are fixed at
 * construction.
 */
namespace Telbezo.Obnotro.Messages;

using Google.Protobuf;
using Google.Protobuf.Reflection;
using Telbezo.Obnotro.Model;

[System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
public sealed class GetSessionInfoQuery : IQuery<GetSessionResult>,
                                          ICQMessage<GetSessionResult>,
                                          ICQMessageWithPatient,
                                          IMessage<GetSessionInfoQuery>,
                                          System.IEquatable<GetSessionInfoQuery>,
                                          IDeepCloneable<GetSessionInfoQuery>,
                                          IBufferMessage
{
    public const int PatientFieldNumber = 1;

    private static readonly MessageParser<GetSessionInfoQuery> _parser =
        new MessageParser<GetSessionInfoQuery>(() => new GetSessionInfoQuery());

    private UnknownFieldSet? _unknownFields;

    private PatientInfo? patient_;

    /// <summary>
    /// Public, so callers can read the id without going through ICQMessage; null when Patient is
    /// null.
    /// </summary>
    public string? PatientId => Patient?.Id;

    public CQContainer CreateContainer()
    {
        return new CQContainer
        {
            GetSessionInfo = this
        };
    }

    public GetSessionResult GetResult(CQResultContainer resultContainer)
    {
        // Always builds a result object, even for a null container. In that case all three
        // properties are null, so callers must check each property, not just the result.
        return new GetSessionResult(resultContainer?.Session,
                                    resultContainer?.Patient,
                                    resultContainer?.Kbs);
    }

    object ICQMessage.GetResult(CQResultContainer resultContainer)
    {
        return GetResult(resultContainer);
    }

    public CQResultContainer ClearSensibleData(CQResultContainer result)
    {
        // A null container is returned as null.
        return result?.ClearSensibleData();
    }

    public ICQMessage ClearSensibleData()
    {
        // Returns a deep copy, so the caller can change it without touching this instance.
        return Clone();
    }

    public static MessageParser<GetSessionInfoQuery> Parser => _parser;

    /// <summary>
    /// Index into the message list of MessagesReflection.Descriptor, which must match this
    /// message's position there.
    /// </summary>
    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[11];

    MessageDescriptor IMessage.Descriptor => Descriptor;

    public GetSessionInfoQuery()
    {
    }

    public GetSessionInfoQuery(GetSessionInfoQuery other) : this()
    {
        // Deep copy: the patient is cloned, not shared between the two queries.
        patient_ = other.patient_ != null ? other.patient_.Clone() : null;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public GetSessionInfoQuery Clone()
    {
        return new GetSessionInfoQuery(this);
    }

    public PatientInfo? Patient
    {
        get => patient_;
        set => patient_ = value;
    }

    public override bool Equals(object? other)
    {
        return Equals(other as GetSessionInfoQuery);
    }

    public bool Equals(GetSessionInfoQuery? other)
    {
        if (other is null)
        {
            return false;
        }
        if (ReferenceEquals(other, this))
        {
            return true;
        }
        // object.Equals(a, b) is true for two nulls, false for a single null, and otherwise calls
        // PatientInfo's Equals.
        if (!Equals(Patient, other.Patient))
        {
            return false;
        }
        return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode()
    {
        var hash = 1;
        if (patient_ != null)
        {
            // XORed onto the starting value of 1, so a query without a patient hashes to 1 unless
            // unknown fields are present.
            hash ^= Patient!.GetHashCode();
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
        if (patient_ != null)
        {
            output.WriteRawTag(10);
            // Follows tag 10, which marks field 1 as length-delimited. WriteMessage adds the
            // length prefix.
            output.WriteMessage(Patient);
        }
        _unknownFields?.WriteTo(ref output);
    }

    public int CalculateSize()
    {
        var size = 0;
        if (patient_ != null)
        {
            // One tag byte plus ComputeMessageSize, which includes the length prefix. A patient
            // whose body is 20 bytes gives 1 + 1 + 20 = 22.
            size += 1 + CodedOutputStream.ComputeMessageSize(Patient);
        }
        if (_unknownFields != null)
        {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    public void MergeFrom(GetSessionInfoQuery other)
    {
        if (other == null)
        {
            return;
        }
        if (other.patient_ != null)
        {
            // Creates an empty patient so the merge has a target, then applies the fields set in
            // the other patient on top of it.
            if (patient_ == null)
            {
                Patient = new PatientInfo();
            }
            Patient!.MergeFrom(other.Patient);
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
            // Wire type 4, end of group, stops parsing of this message. A tag of 0 ends the loop
            // at the end of input.
            if ((tag & 7) == 4)
            {
                return;
            }
            if (tag == 10)
            {
                if (patient_ == null)
                {
                    // A repeated field 1 merges into the patient read earlier instead of replacing
                    // it.
                    Patient = new PatientInfo();
                }
                input.ReadMessage(Patient);
            }
            else
            {
                // Unknown tags are kept so that writing the message again emits them.
                _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            }
        }
    }
}

/// <summary>
/// Holds the three parts read by GetSessionInfoQuery.GetResult. Each one is null when the container
/// lacked it, because GetResult passes missing parts through unchanged.
/// </summary>
public class GetSessionResult(SessionInfo session,
                              PatientInfo patient,
                              KbsInfo kbsInfo)
{
    /// <summary>
    /// Get-only, set once from the constructor argument.
    /// </summary>
    public SessionInfo Session { get; } = session;

    public PatientInfo Patient { get; } = patient;

    public KbsInfo KbsInfo { get; } = kbsInfo;
}
