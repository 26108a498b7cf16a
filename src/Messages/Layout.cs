using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;

namespace App.Messages;

[DebuggerDisplay("{ToString(),nq}")]
public sealed class Layout : IMessage<Layout>, IMessage, IEquatable<Layout>, IDeepCloneable<Layout>, IBufferMessage
{
    private UnknownFieldSet _unknownFields;
    private OcrModelType orientation_;
    private float ratio_;
    private int count_;
    private bool visible_;
    private bool flagged_;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static MessageParser<Layout> Parser
    {
        get { return _parser; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    MessageDescriptor IMessage.Descriptor
    {
        get { throw new NotSupportedException("descriptors stripped"); }
    }

    private string name_ = "";
    private readonly RepeatedField<ScriptIdentifier> categories_ = new RepeatedField<ScriptIdentifier>();
    private readonly RepeatedField<TextValidationRule> statuses_ = new RepeatedField<TextValidationRule>();
    private string title_ = "";
    private readonly RepeatedField<Block2> blocks_ = new RepeatedField<Block2>();
    private readonly RepeatedField<Block2> footers_ = new RepeatedField<Block2>();

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public Layout()
    {
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public Layout(Layout other) : this()
    {
        name_ = other.name_;
        orientation_ = other.orientation_;
        categories_ = other.categories_.Clone();
        statuses_ = other.statuses_.Clone();
        ratio_ = other.ratio_;
        count_ = other.count_;
        visible_ = other.visible_;
        title_ = other.title_;
        blocks_ = other.blocks_.Clone();
        footers_ = other.footers_.Clone();
        flagged_ = other.flagged_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public Layout Clone()
    {
        return new Layout(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string Name
    {
        get { return name_; }
        set { name_ = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public OcrModelType Orientation
    {
        get { return orientation_; }
        set { orientation_ = value; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public RepeatedField<ScriptIdentifier> Categories
    {
        get { return categories_; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public RepeatedField<TextValidationRule> Statuses
    {
        get { return statuses_; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public float Ratio
    {
        get { return ratio_; }
        set { ratio_ = value; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int Count
    {
        get { return count_; }
        set { count_ = value; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool Visible
    {
        get { return visible_; }
        set { visible_ = value; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string Title
    {
        get { return title_; }
        set { title_ = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public RepeatedField<Block2> Blocks
    {
        get { return blocks_; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public RepeatedField<Block2> Footers
    {
        get { return footers_; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool Flagged
    {
        get { return flagged_; }
        set { flagged_ = value; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override bool Equals(object other)
    {
        return Equals(other as Layout);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool Equals(Layout other)
    {
        if (other == null) return false;
        if (ReferenceEquals(other, this)) return true;
        if (Name != other.Name) return false;
        if (Orientation != other.Orientation) return false;
        if (!categories_.Equals(other.categories_)) return false;
        if (!statuses_.Equals(other.statuses_)) return false;
        if (!ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Ratio, other.Ratio)) return false;
        if (Count != other.Count) return false;
        if (Visible != other.Visible) return false;
        if (Title != other.Title) return false;
        if (!blocks_.Equals(other.blocks_)) return false;
        if (!footers_.Equals(other.footers_)) return false;
        if (Flagged != other.Flagged) return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        int hash = 1;
        if (Name.Length != 0) hash ^= Name.GetHashCode();
        if (Orientation != 0) hash ^= Orientation.GetHashCode();
        hash ^= categories_.GetHashCode();
        hash ^= statuses_.GetHashCode();
        if (Ratio != 0f) hash ^= ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Ratio);
        if (Count != 0) hash ^= Count.GetHashCode();
        if (Visible) hash ^= Visible.GetHashCode();
        if (Title.Length != 0) hash ^= Title.GetHashCode();
        hash ^= blocks_.GetHashCode();
        hash ^= footers_.GetHashCode();
        if (Flagged) hash ^= Flagged.GetHashCode();
        if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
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
        if (Orientation != 0)
        {
            output.WriteRawTag(16);
            output.WriteEnum((int)Orientation);
        }
        categories_.WriteTo(ref output, _repeated_categories_codec);
        statuses_.WriteTo(ref output, _repeated_statuses_codec);
        if (Ratio != 0f)
        {
            output.WriteRawTag(45);
            output.WriteFloat(Ratio);
        }
        if (Count != 0)
        {
            output.WriteRawTag(48);
            output.WriteInt32(Count);
        }
        if (Visible)
        {
            output.WriteRawTag(56);
            output.WriteBool(Visible);
        }
        if (Title.Length != 0)
        {
            output.WriteRawTag(66);
            output.WriteString(Title);
        }
        blocks_.WriteTo(ref output, _repeated_blocks_codec);
        footers_.WriteTo(ref output, _repeated_footers_codec);
        if (Flagged)
        {
            output.WriteRawTag(88);
            output.WriteBool(Flagged);
        }
        if (_unknownFields != null)
        {
            _unknownFields.WriteTo(ref output);
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int CalculateSize()
    {
        int size = 0;
        if (Name.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(Name);
        if (Orientation != 0) size += 1 + CodedOutputStream.ComputeEnumSize((int)Orientation);
        size += categories_.CalculateSize(_repeated_categories_codec);
        size += statuses_.CalculateSize(_repeated_statuses_codec);
        if (Ratio != 0f) size += 5;
        if (Count != 0) size += 1 + CodedOutputStream.ComputeInt32Size(Count);
        if (Visible) size += 2;
        if (Title.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(Title);
        size += blocks_.CalculateSize(_repeated_blocks_codec);
        size += footers_.CalculateSize(_repeated_footers_codec);
        if (Flagged) size += 2;
        if (_unknownFields != null) size += _unknownFields.CalculateSize();
        return size;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(Layout other)
    {
        if (other == null) return;
        if (other.Name.Length != 0) Name = other.Name;
        if (other.Orientation != 0) Orientation = other.Orientation;
        categories_.Add((IEnumerable<ScriptIdentifier>)other.categories_);
        statuses_.Add((IEnumerable<TextValidationRule>)other.statuses_);
        if (other.Ratio != 0f) Ratio = other.Ratio;
        if (other.Count != 0) Count = other.Count;
        if (other.Visible) Visible = other.Visible;
        if (other.Title.Length != 0) Title = other.Title;
        blocks_.Add((IEnumerable<Block2>)other.blocks_);
        footers_.Add((IEnumerable<Block2>)other.footers_);
        if (other.Flagged) Flagged = other.Flagged;
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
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
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            if ((tag & 7) == 4)
            {
                return;
            }
            switch (tag)
            {
                case 10:
                    Name = input.ReadString();
                    break;
                case 16:
                    Orientation = (OcrModelType)input.ReadEnum();
                    break;
                case 24:
                case 26:
                    categories_.AddEntriesFrom(ref input, _repeated_categories_codec);
                    break;
                case 32:
                case 34:
                    statuses_.AddEntriesFrom(ref input, _repeated_statuses_codec);
                    break;
                case 45:
                    Ratio = input.ReadFloat();
                    break;
                case 48:
                    Count = input.ReadInt32();
                    break;
                case 56:
                    Visible = input.ReadBool();
                    break;
                case 66:
                    Title = input.ReadString();
                    break;
                case 74:
                    blocks_.AddEntriesFrom(ref input, _repeated_blocks_codec);
                    break;
                case 82:
                    footers_.AddEntriesFrom(ref input, _repeated_footers_codec);
                    break;
                case 88:
                    Flagged = input.ReadBool();
                    break;
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }

    private static readonly MessageParser<Layout> _parser = new MessageParser<Layout>(LayoutFactory.instance.CreateLayout);
    private static readonly FieldCodec<ScriptIdentifier> _repeated_categories_codec
        = FieldCodec.ForEnum<ScriptIdentifier>(26, LayoutFactory.instance.CategoryToValue, LayoutFactory.instance.ValueToCategory);
    private static readonly FieldCodec<TextValidationRule> _repeated_statuses_codec
        = FieldCodec.ForEnum<TextValidationRule>(34, LayoutFactory.instance.StatusToValue, LayoutFactory.instance.ValueToStatus);
    private static readonly FieldCodec<Block2> _repeated_blocks_codec
        = FieldCodec.ForMessage(74, Block2.Parser);
    private static readonly FieldCodec<Block2> _repeated_footers_codec
        = FieldCodec.ForMessage(82, Block2.Parser);

    [Serializable]
    private sealed class LayoutFactory
    {
        public static readonly LayoutFactory instance = new LayoutFactory();

        internal Layout CreateLayout()
        {
            return new Layout();
        }

        internal int CategoryToValue(ScriptIdentifier value)
        {
            return (int)value;
        }

        internal ScriptIdentifier ValueToCategory(int value)
        {
            return (ScriptIdentifier)value;
        }

        internal int StatusToValue(TextValidationRule value)
        {
            return (int)value;
        }

        internal TextValidationRule ValueToStatus(int value)
        {
            return (TextValidationRule)value;
        }
    }
}

[DebuggerDisplay("{ToString(),nq}")]
public sealed class Block2 : IMessage<Block2>, IMessage, IEquatable<Block2>, IDeepCloneable<Block2>, IBufferMessage
{
    private UnknownFieldSet _unknownFields;
    private float weight_;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static MessageParser<Block2> Parser
    {
        get { return _parser; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    MessageDescriptor IMessage.Descriptor
    {
        get { throw new NotSupportedException("descriptors stripped"); }
    }

    private string name_ = "";

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public Block2()
    {
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public Block2(Block2 other) : this()
    {
        name_ = other.name_;
        weight_ = other.weight_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public Block2 Clone()
    {
        return new Block2(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string Name
    {
        get { return name_; }
        set { name_ = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public float Weight
    {
        get { return weight_; }
        set { weight_ = value; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override bool Equals(object other)
    {
        return Equals(other as Block2);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool Equals(Block2 other)
    {
        if (other == null) return false;
        if (ReferenceEquals(other, this)) return true;
        if (Name != other.Name) return false;
        if (!ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Weight, other.Weight)) return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        int hash = 1;
        if (Name.Length != 0) hash ^= Name.GetHashCode();
        if (Weight != 0f) hash ^= ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Weight);
        if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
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
        if (Weight != 0f)
        {
            output.WriteRawTag(21);
            output.WriteFloat(Weight);
        }
        if (_unknownFields != null)
        {
            _unknownFields.WriteTo(ref output);
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int CalculateSize()
    {
        int size = 0;
        if (Name.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(Name);
        if (Weight != 0f) size += 5;
        if (_unknownFields != null) size += _unknownFields.CalculateSize();
        return size;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(Block2 other)
    {
        if (other == null) return;
        if (other.Name.Length != 0) Name = other.Name;
        if (other.Weight != 0f) Weight = other.Weight;
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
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
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            if ((tag & 7) == 4)
            {
                return;
            }
            switch (tag)
            {
                case 10:
                    Name = input.ReadString();
                    break;
                case 21:
                    Weight = input.ReadFloat();
                    break;
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }

    private static readonly MessageParser<Block2> _parser = new MessageParser<Block2>(BlockFactory.instance.Create);

    [Serializable]
    private sealed class BlockFactory
    {
        public static readonly BlockFactory instance = new BlockFactory();

        internal Block2 Create()
        {
            return new Block2();
        }
    }
}

[DebuggerDisplay("{ToString(),nq}")]
public sealed class Attachment : IMessage<Attachment>, IMessage, IEquatable<Attachment>, IDeepCloneable<Attachment>, IBufferMessage
{
    private UnknownFieldSet _unknownFields;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static MessageParser<Attachment> Parser
    {
        get { return _parser; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    MessageDescriptor IMessage.Descriptor
    {
        get { throw new NotSupportedException("descriptors stripped"); }
    }

    private ByteString payload_ = ByteString.Empty;
    private string label_ = "";

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public Attachment()
    {
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public Attachment(Attachment other) : this()
    {
        payload_ = other.payload_;
        label_ = other.label_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public Attachment Clone()
    {
        return new Attachment(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public ByteString Payload
    {
        get { return payload_; }
        set { payload_ = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string Label
    {
        get { return label_; }
        set { label_ = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override bool Equals(object other)
    {
        return Equals(other as Attachment);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool Equals(Attachment other)
    {
        if (other == null) return false;
        if (ReferenceEquals(other, this)) return true;
        if (Payload != other.Payload) return false;
        if (Label != other.Label) return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        int hash = 1;
        if (Payload.Length != 0) hash ^= Payload.GetHashCode();
        if (Label.Length != 0) hash ^= Label.GetHashCode();
        if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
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
        if (Payload.Length != 0)
        {
            output.WriteRawTag(10);
            output.WriteBytes(Payload);
        }
        if (Label.Length != 0)
        {
            output.WriteRawTag(18);
            output.WriteString(Label);
        }
        if (_unknownFields != null)
        {
            _unknownFields.WriteTo(ref output);
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int CalculateSize()
    {
        int size = 0;
        if (Payload.Length != 0) size += 1 + CodedOutputStream.ComputeBytesSize(Payload);
        if (Label.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(Label);
        if (_unknownFields != null) size += _unknownFields.CalculateSize();
        return size;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(Attachment other)
    {
        if (other == null) return;
        if (other.Payload.Length != 0) Payload = other.Payload;
        if (other.Label.Length != 0) Label = other.Label;
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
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
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            if ((tag & 7) == 4)
            {
                return;
            }
            switch (tag)
            {
                case 10:
                    Payload = input.ReadBytes();
                    break;
                case 18:
                    Label = input.ReadString();
                    break;
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }

    private static readonly MessageParser<Attachment> _parser = new MessageParser<Attachment>(AttachmentFactory.instance.Create);

    [Serializable]
    private sealed class AttachmentFactory
    {
        public static readonly AttachmentFactory instance = new AttachmentFactory();

        internal Attachment Create()
        {
            return new Attachment();
        }
    }
}
