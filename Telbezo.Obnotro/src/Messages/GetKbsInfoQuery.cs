/*
 * Defines a protobuf-serialized query that carries an optional patient record and reads a KbsInfo
 * back out of a shared result container. The caller wraps the query in a CQContainer through
 * CreateContainer. When a CQResultContainer comes back, GetResult takes its Kbs field.
 * Serialization, parsing, merging, equality and hashing look only at the patient field and at any
 * unknown fields kept from parsing, so a parsed message keeps tags that this type does not handle.
 */
namespace Telbezo.Obnotro.Messages;

using Google.Protobuf;
using Google.Protobuf.Reflection;
using Telbezo.Obnotro.Model;

/// <summary>
/// The debugger shows the JSON diagnostic text from ToString instead of the type name.
/// </summary>
[System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
public sealed class GetKbsInfoQuery : IQuery<KbsInfo>,
                                      ICQMessage<KbsInfo>,
                                      ICQMessageWithPatient,
                                      IMessage<GetKbsInfoQuery>,
                                      System.IEquatable<GetKbsInfoQuery>,
                                      IDeepCloneable<GetKbsInfoQuery>,
                                      IBufferMessage
{
    public const int PatientFieldNumber = 1;

    private static readonly MessageParser<GetKbsInfoQuery> _parser =
        new MessageParser<GetKbsInfoQuery>(() => new GetKbsInfoQuery());

    /// <summary>
    /// Holds wire fields whose tags this type does not handle, so that writing the message again
    /// emits them, and Equals compares them.
    /// </summary>
    private UnknownFieldSet? _unknownFields;

    private PatientInfo? patient_;

    /// <summary>
    /// Null when no patient is set.
    /// </summary>
    public string? PatientId => Patient?.Id;

    public CQResultContainer ClearSensibleData(CQResultContainer result)
    {
        // A null container is returned as null instead of throwing.
        return result?.ClearSensibleData();
    }

    public ICQMessage ClearSensibleData()
    {
        return Clone();
    }

    public CQContainer CreateContainer()
    {
        return new CQContainer
        {
            GetKbsInfo = this
        };
    }

    public KbsInfo GetResult(CQResultContainer resultContainer)
    {
        // Null when either the container or its Kbs field is null.
        return resultContainer?.Kbs;
    }

    object ICQMessage.GetResult(CQResultContainer resultContainer)
    {
        return GetResult(resultContainer);
    }

    public static MessageParser<GetKbsInfoQuery> Parser => _parser;

    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[9];

    MessageDescriptor IMessage.Descriptor => Descriptor;

    public GetKbsInfoQuery()
    {
    }

    public GetKbsInfoQuery(GetKbsInfoQuery other) : this()
    {
        // Clones the patient so that later edits to either copy do not reach the other.
        patient_ = other.patient_ != null ? other.patient_.Clone() : null;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public GetKbsInfoQuery Clone()
    {
        return new GetKbsInfoQuery(this);
    }

    public PatientInfo? Patient
    {
        get => patient_;
        set => patient_ = value;
    }

    public override bool Equals(object? other)
    {
        return Equals(other as GetKbsInfoQuery);
    }

    public bool Equals(GetKbsInfoQuery? other)
    {
        if (other is null)
        {
            return false;
        }
        if (ReferenceEquals(other, this))
        {
            return true;
        }
        // The static object.Equals treats two null patients as equal and a single null as unequal;
        // otherwise it uses PatientInfo's own equality.
        if (!Equals(Patient, other.Patient))
        {
            return false;
        }
        return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode()
    {
        // Starts at 1 and XORs in only the parts that are set, so equal messages, including two
        // empty ones, get the same hash.
        var hash = 1;
        if (patient_ != null)
        {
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
            // Tag 10 is field 1 with the length-delimited wire type, (1 << 3) | 2. With no
            // patient, nothing is written for it.
            output.WriteRawTag(10);
            output.WriteMessage(Patient);
        }
        _unknownFields?.WriteTo(ref output);
    }

    public int CalculateSize()
    {
        var size = 0;
        if (patient_ != null)
        {
            // One byte for the tag plus the length prefix and body counted by ComputeMessageSize.
            // This must match what InternalWriteTo writes.
            size += 1 + CodedOutputStream.ComputeMessageSize(Patient);
        }
        if (_unknownFields != null)
        {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    public void MergeFrom(GetKbsInfoQuery other)
    {
        if (other == null)
        {
            return;
        }
        // Merges into the existing patient field by field instead of replacing it, and creates an
        // empty one first when none is set.
        if (other.patient_ != null)
        {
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
            // Wire type 4 marks the end of an enclosing group, so parsing of this message stops
            // there. A tag of 0 means the end of input.
            if ((tag & 7) == 4)
            {
                return;
            }
            if (tag == 10)
            {
                // A second field 1 on the wire is merged into the patient already read.
                if (patient_ == null)
                {
                    Patient = new PatientInfo();
                }
                input.ReadMessage(Patient);
            }
            else
            {
                _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            }
        }
    }
}
