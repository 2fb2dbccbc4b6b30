/*
 * Defines a protobuf-serialized query that carries an optional patient record and reads raw bytes
 * back from a shared result container. CreateContainer wraps the query in a CQContainer for
 * sending. GetResult copies the Bytes field of the returned CQResultContainer into a byte array,
 * and ClearSensibleData(result) hands that container to ClearAllData. The patient is the only
 * declared field. Wire handling, merging, equality and hashing cover it plus any unknown fields
 * kept from parsing.
 */
namespace Telbezo.Obnotro.Messages;

using Google.Protobuf;
using Google.Protobuf.Reflection;
using Telbezo.Obnotro.Model;

[System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
public sealed class GetMedicationsQuery : IQuery<byte[]>,
                                          ICQMessage<byte[]>,
                                          ICQMessageWithPatient,
                                          IMessage<GetMedicationsQuery>,
                                          System.IEquatable<GetMedicationsQuery>,
                                          IDeepCloneable<GetMedicationsQuery>,
                                          IBufferMessage
{
    public const int PatientFieldNumber = 1;

    private static readonly MessageParser<GetMedicationsQuery> _parser =
        new MessageParser<GetMedicationsQuery>(() => new GetMedicationsQuery());

    private UnknownFieldSet? _unknownFields;

    /// <summary>
    /// Null means no patient, and the field is then left out of the encoding, the size and the
    /// hash.
    /// </summary>
    private PatientInfo? patient_;

    /// <summary>
    /// Reachable only through the ICQMessage interface; null when no patient is set.
    /// </summary>
    string? ICQMessage.PatientId => Patient?.Id;

    public CQContainer CreateContainer()
    {
        return new CQContainer
        {
            GetMedications = this
        };
    }

    public byte[] GetResult(CQResultContainer resultContainer)
    {
        // A null container or a null Bytes field gives an empty array rather than null.
        // ByteString.ToByteArray returns a fresh copy, so changing the array leaves the container
        // untouched.
        return resultContainer?.Bytes?.ToByteArray() ?? [];
    }

    object ICQMessage.GetResult(CQResultContainer resultContainer)
    {
        return GetResult(resultContainer);
    }

    public CQResultContainer ClearSensibleData(CQResultContainer result)
    {
        // A null container is passed through as null.
        return result?.ClearAllData();
    }

    public ICQMessage ClearSensibleData()
    {
        // Returns a deep copy instead of this instance.
        return Clone();
    }

    public static MessageParser<GetMedicationsQuery> Parser => _parser;

    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[16];

    MessageDescriptor IMessage.Descriptor => Descriptor;

    public GetMedicationsQuery()
    {
    }

    public GetMedicationsQuery(GetMedicationsQuery other) : this()
    {
        // The patient is cloned, not shared, so editing the copy's patient leaves this one alone.
        patient_ = other.patient_ != null ? other.patient_.Clone() : null;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public GetMedicationsQuery Clone()
    {
        return new GetMedicationsQuery(this);
    }

    public PatientInfo? Patient
    {
        get => patient_;
        set => patient_ = value;
    }

    public override bool Equals(object? other)
    {
        return Equals(other as GetMedicationsQuery);
    }

    public bool Equals(GetMedicationsQuery? other)
    {
        if (other is null)
        {
            return false;
        }
        if (ReferenceEquals(other, this))
        {
            return true;
        }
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
            // Only a set patient is XORed in, so an empty message keeps hash 1, the same as any
            // other empty instance, as Equals requires.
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
            // Follows tag 10, which is field 1 with the length-delimited wire type. WriteMessage
            // puts the length prefix before the body.
            output.WriteMessage(Patient);
        }
        _unknownFields?.WriteTo(ref output);
    }

    public int CalculateSize()
    {
        var size = 0;
        if (patient_ != null)
        {
            // The leading 1 is the tag byte. This must stay in step with InternalWriteTo, or a
            // containing message would write a wrong length prefix for this one.
            size += 1 + CodedOutputStream.ComputeMessageSize(Patient);
        }
        if (_unknownFields != null)
        {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    public void MergeFrom(GetMedicationsQuery other)
    {
        if (other == null)
        {
            return;
        }
        if (other.patient_ != null)
        {
            if (patient_ == null)
            {
                Patient = new PatientInfo();
            }
            // Because the merge is field by field, fields set only in this patient survive unless
            // the other patient sets them too.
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
            if ((tag & 7) == 4)
            {
                // Wire type 4 closes an enclosing group, so the loop returns there. A tag of 0
                // means input is exhausted.
                return;
            }
            if (tag == 10)
            {
                if (patient_ == null)
                {
                    Patient = new PatientInfo();
                }
                // ReadMessage reads the length prefix, then merges the body into the existing or
                // newly created patient.
                input.ReadMessage(Patient);
            }
            else
            {
                // Unrecognised tags are stored so that a later WriteTo emits them again.
                _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            }
        }
    }
}
