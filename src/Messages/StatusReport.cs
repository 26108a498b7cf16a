using System.CodeDom.Compiler;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Reflection;

namespace Messages;

[DebuggerDisplay("{ToString(),nq}")]
public sealed class StatusReport : IMessage<StatusReport>, IEquatable<StatusReport>, IDeepCloneable<StatusReport>, IBufferMessage
{
    private static readonly MessageParser<StatusReport> parser = new MessageParser<StatusReport>(() => new StatusReport());

    private UnknownFieldSet unknownFields;
    private LanguageIdentifier status;
    private int count;
    private string label = "";
    private string description = "";

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static MessageParser<StatusReport> Parser => parser;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    MessageDescriptor IMessage.Descriptor => throw new NotSupportedException("descriptors stripped");

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public StatusReport()
    {
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public StatusReport(StatusReport other) : this()
    {
        status = other.status;
        count = other.count;
        label = other.label;
        description = other.description;
        unknownFields = UnknownFieldSet.Clone(other.unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public StatusReport Clone()
    {
        return new StatusReport(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public LanguageIdentifier Status
    {
        get { return status; }
        set { status = value; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int Count
    {
        get { return count; }
        set { count = value; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string Label
    {
        get { return label; }
        set { label = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string Description
    {
        get { return description; }
        set { description = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override bool Equals(object other)
    {
        return Equals(other as StatusReport);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool Equals(StatusReport other)
    {
        if (other == null)
        {
            return false;
        }
        if (ReferenceEquals(other, this))
        {
            return true;
        }
        if (Status != other.Status) return false;
        if (Count != other.Count) return false;
        if (Label != other.Label) return false;
        if (Description != other.Description) return false;
        return Equals(unknownFields, other.unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        int hash = 1;
        if (Status != default(LanguageIdentifier)) hash ^= Status.GetHashCode();
        if (Count != 0) hash ^= Count.GetHashCode();
        if (Label.Length != 0) hash ^= Label.GetHashCode();
        if (Description.Length != 0) hash ^= Description.GetHashCode();
        if (unknownFields != null)
        {
            hash ^= unknownFields.GetHashCode();
        }
        return hash;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void WriteTo(CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        if (Status != default(LanguageIdentifier))
        {
            output.WriteRawTag(8);
            output.WriteEnum((int)Status);
        }
        if (Count != 0)
        {
            output.WriteRawTag(16);
            output.WriteInt32(Count);
        }
        if (Label.Length != 0)
        {
            output.WriteRawTag(26);
            output.WriteString(Label);
        }
        if (Description.Length != 0)
        {
            output.WriteRawTag(34);
            output.WriteString(Description);
        }
        if (unknownFields != null)
        {
            unknownFields.WriteTo(ref output);
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int CalculateSize()
    {
        int size = 0;
        if (Status != default(LanguageIdentifier)) size += 1 + CodedOutputStream.ComputeEnumSize((int)Status);
        if (Count != 0) size += 1 + CodedOutputStream.ComputeInt32Size(Count);
        if (Label.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(Label);
        if (Description.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(Description);
        if (unknownFields != null)
        {
            size += unknownFields.CalculateSize();
        }
        return size;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(StatusReport other)
    {
        if (other == null)
        {
            return;
        }
        if (other.Status != default(LanguageIdentifier)) Status = other.Status;
        if (other.Count != 0) Count = other.Count;
        if (other.Label.Length != 0) Label = other.Label;
        if (other.Description.Length != 0) Description = other.Description;
        unknownFields = UnknownFieldSet.MergeFrom(unknownFields, other.unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        uint tagValue;
        while ((tagValue = input.ReadTag()) != 0)
        {
            if ((tagValue & 7) == 4)
            {
                return;
            }
            switch (tagValue)
            {
                case 8:
                    Status = (LanguageIdentifier)input.ReadEnum();
                    break;
                case 16:
                    Count = input.ReadInt32();
                    break;
                case 26:
                    Label = input.ReadString();
                    break;
                case 34:
                    Description = input.ReadString();
                    break;
                default:
                    unknownFields = UnknownFieldSet.MergeFieldFrom(unknownFields, ref input);
                    break;
            }
        }
    }
}
