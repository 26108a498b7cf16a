using System.CodeDom.Compiler;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;

namespace Messages;

[DebuggerDisplay("{ToString(),nq}")]
public sealed class TransformUpdate : IMessage<TransformUpdate>, IEquatable<TransformUpdate>, IDeepCloneable<TransformUpdate>, IBufferMessage
{
    private static readonly MessageParser<TransformUpdate> parser = new MessageParser<TransformUpdate>(() => new TransformUpdate());

    private UnknownFieldSet unknownFields;
    private string name = "";
    private float speed;
    private float pitch;
    private float yaw;
    private float roll;
    private string tag = "";
    private float weight;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static MessageParser<TransformUpdate> Parser => parser;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    MessageDescriptor IMessage.Descriptor => throw new NotSupportedException("descriptors stripped");

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public TransformUpdate()
    {
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public TransformUpdate(TransformUpdate other) : this()
    {
        name = other.name;
        speed = other.speed;
        pitch = other.pitch;
        yaw = other.yaw;
        roll = other.roll;
        tag = other.tag;
        weight = other.weight;
        unknownFields = UnknownFieldSet.Clone(other.unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public TransformUpdate Clone()
    {
        return new TransformUpdate(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string Name
    {
        get { return name; }
        set { name = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public float Speed
    {
        get { return speed; }
        set { speed = value; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public float Pitch
    {
        get { return pitch; }
        set { pitch = value; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public float Yaw
    {
        get { return yaw; }
        set { yaw = value; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public float Roll
    {
        get { return roll; }
        set { roll = value; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string Tag
    {
        get { return tag; }
        set { tag = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public float Weight
    {
        get { return weight; }
        set { weight = value; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override bool Equals(object other)
    {
        return Equals(other as TransformUpdate);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool Equals(TransformUpdate other)
    {
        if (other == null)
        {
            return false;
        }
        if (ReferenceEquals(other, this))
        {
            return true;
        }
        if (Name != other.Name) return false;
        if (!ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Speed, other.Speed)) return false;
        if (!ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Pitch, other.Pitch)) return false;
        if (!ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Yaw, other.Yaw)) return false;
        if (!ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Roll, other.Roll)) return false;
        if (Tag != other.Tag) return false;
        if (!ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Weight, other.Weight)) return false;
        return Equals(unknownFields, other.unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        int hash = 1;
        if (Name.Length != 0) hash ^= Name.GetHashCode();
        if (Speed != 0f) hash ^= ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Speed);
        if (Pitch != 0f) hash ^= ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Pitch);
        if (Yaw != 0f) hash ^= ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Yaw);
        if (Roll != 0f) hash ^= ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Roll);
        if (Tag.Length != 0) hash ^= Tag.GetHashCode();
        if (Weight != 0f) hash ^= ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Weight);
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
        if (Name.Length != 0)
        {
            output.WriteRawTag(10);
            output.WriteString(Name);
        }
        if (Speed != 0f)
        {
            output.WriteRawTag(21);
            output.WriteFloat(Speed);
        }
        if (Pitch != 0f)
        {
            output.WriteRawTag(29);
            output.WriteFloat(Pitch);
        }
        if (Yaw != 0f)
        {
            output.WriteRawTag(37);
            output.WriteFloat(Yaw);
        }
        if (Roll != 0f)
        {
            output.WriteRawTag(45);
            output.WriteFloat(Roll);
        }
        if (Tag.Length != 0)
        {
            output.WriteRawTag(50);
            output.WriteString(Tag);
        }
        if (Weight != 0f)
        {
            output.WriteRawTag(61);
            output.WriteFloat(Weight);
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
        if (Name.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(Name);
        if (Speed != 0f) size += 5;
        if (Pitch != 0f) size += 5;
        if (Yaw != 0f) size += 5;
        if (Roll != 0f) size += 5;
        if (Tag.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(Tag);
        if (Weight != 0f) size += 5;
        if (unknownFields != null)
        {
            size += unknownFields.CalculateSize();
        }
        return size;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(TransformUpdate other)
    {
        if (other == null)
        {
            return;
        }
        if (other.Name.Length != 0) Name = other.Name;
        if (other.Speed != 0f) Speed = other.Speed;
        if (other.Pitch != 0f) Pitch = other.Pitch;
        if (other.Yaw != 0f) Yaw = other.Yaw;
        if (other.Roll != 0f) Roll = other.Roll;
        if (other.Tag.Length != 0) Tag = other.Tag;
        if (other.Weight != 0f) Weight = other.Weight;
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
                case 10:
                    Name = input.ReadString();
                    break;
                case 21:
                    Speed = input.ReadFloat();
                    break;
                case 29:
                    Pitch = input.ReadFloat();
                    break;
                case 37:
                    Yaw = input.ReadFloat();
                    break;
                case 45:
                    Roll = input.ReadFloat();
                    break;
                case 50:
                    Tag = input.ReadString();
                    break;
                case 61:
                    Weight = input.ReadFloat();
                    break;
                default:
                    unknownFields = UnknownFieldSet.MergeFieldFrom(unknownFields, ref input);
                    break;
            }
        }
    }
}
