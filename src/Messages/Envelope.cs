using Google.Protobuf;
using Google.Protobuf.Collections;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace Messages
{
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class Envelope : IMessage<Envelope>, IMessage, IEquatable<Envelope>, IDeepCloneable<Envelope>, IBufferMessage
    {
        private static readonly MessageParser<Envelope> _parser = new MessageParser<Envelope>(() => new Envelope());
        private static readonly FieldCodec<string> _repeated_tags_codec = FieldCodec.ForString(42u);
        private static readonly FieldCodec<LanguageIdentifier> _repeated_labels_codec =
            FieldCodec.ForEnum(58u, x => (int)x, x => (LanguageIdentifier)x);
        private static readonly FieldCodec<long> _repeated_values_codec = FieldCodec.ForInt64(74u);

        private UnknownFieldSet _unknownFields;
        private ActionType kind_;
        private long sequenceNumber_;
        private long revision_;
        private string name_ = "";
        private readonly RepeatedField<string> tags_ = new RepeatedField<string>();
        private LanguageIdentifier category_;
        private readonly RepeatedField<LanguageIdentifier> labels_ = new RepeatedField<LanguageIdentifier>();
        private readonly RepeatedField<long> values_ = new RepeatedField<long>();
        private ActivationMethod direction_;
        private LanguageIdentifier level_;
        private long offset_;
        private string title_ = "";
        private ByteString payload_ = ByteString.Empty;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageParser<Envelope> Parser => _parser;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor IMessage.Descriptor =>
            throw new NotSupportedException("descriptors stripped");

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Envelope()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Envelope(Envelope other) : this()
        {
            kind_ = other.kind_;
            sequenceNumber_ = other.sequenceNumber_;
            revision_ = other.revision_;
            name_ = other.name_;
            tags_ = other.tags_.Clone();
            category_ = other.category_;
            labels_ = other.labels_.Clone();
            values_ = other.values_.Clone();
            direction_ = other.direction_;
            level_ = other.level_;
            offset_ = other.offset_;
            title_ = other.title_;
            payload_ = other.payload_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Envelope Clone()
        {
            return new Envelope(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public ActionType Kind
        {
            get { return kind_; }
            set { kind_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public long SequenceNumber
        {
            get { return sequenceNumber_; }
            set { sequenceNumber_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public long Revision
        {
            get { return revision_; }
            set { revision_ = value; }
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
        public RepeatedField<string> Tags
        {
            get { return tags_; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public LanguageIdentifier Category
        {
            get { return category_; }
            set { category_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<LanguageIdentifier> Labels
        {
            get { return labels_; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<long> Values
        {
            get { return values_; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public ActivationMethod Direction
        {
            get { return direction_; }
            set { direction_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public LanguageIdentifier Level
        {
            get { return level_; }
            set { level_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public long Offset
        {
            get { return offset_; }
            set { offset_ = value; }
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
        public ByteString Payload
        {
            get { return payload_; }
            set { payload_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as Envelope);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(Envelope other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(other, this)) return true;
            if (Kind != other.Kind) return false;
            if (SequenceNumber != other.SequenceNumber) return false;
            if (Revision != other.Revision) return false;
            if (Name != other.Name) return false;
            if (!tags_.Equals(other.tags_)) return false;
            if (Category != other.Category) return false;
            if (!labels_.Equals(other.labels_)) return false;
            if (!values_.Equals(other.values_)) return false;
            if (Direction != other.Direction) return false;
            if (Level != other.Level) return false;
            if (Offset != other.Offset) return false;
            if (Title != other.Title) return false;
            if (Payload != other.Payload) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (Kind != 0) hash ^= Kind.GetHashCode();
            if (SequenceNumber != 0L) hash ^= SequenceNumber.GetHashCode();
            if (Revision != 0L) hash ^= Revision.GetHashCode();
            if (Name.Length != 0) hash ^= Name.GetHashCode();
            hash ^= tags_.GetHashCode();
            if (Category != 0) hash ^= Category.GetHashCode();
            hash ^= labels_.GetHashCode();
            hash ^= values_.GetHashCode();
            if (Direction != 0) hash ^= Direction.GetHashCode();
            if (Level != 0) hash ^= Level.GetHashCode();
            if (Offset != 0L) hash ^= Offset.GetHashCode();
            if (Title.Length != 0) hash ^= Title.GetHashCode();
            if (Payload.Length != 0) hash ^= Payload.GetHashCode();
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
            if (Kind != 0)
            {
                output.WriteRawTag(8);
                output.WriteEnum((int)Kind);
            }
            if (SequenceNumber != 0L)
            {
                output.WriteRawTag(16);
                output.WriteInt64(SequenceNumber);
            }
            if (Revision != 0L)
            {
                output.WriteRawTag(24);
                output.WriteInt64(Revision);
            }
            if (Name.Length != 0)
            {
                output.WriteRawTag(34);
                output.WriteString(Name);
            }
            tags_.WriteTo(ref output, _repeated_tags_codec);
            if (Category != 0)
            {
                output.WriteRawTag(48);
                output.WriteEnum((int)Category);
            }
            labels_.WriteTo(ref output, _repeated_labels_codec);
            values_.WriteTo(ref output, _repeated_values_codec);
            if (Direction != 0)
            {
                output.WriteRawTag(80);
                output.WriteEnum((int)Direction);
            }
            if (Level != 0)
            {
                output.WriteRawTag(88);
                output.WriteEnum((int)Level);
            }
            if (Offset != 0L)
            {
                output.WriteRawTag(96);
                output.WriteInt64(Offset);
            }
            if (Title.Length != 0)
            {
                output.WriteRawTag(106);
                output.WriteString(Title);
            }
            if (Payload.Length != 0)
            {
                output.WriteRawTag(114);
                output.WriteBytes(Payload);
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
            if (Kind != 0)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)Kind);
            }
            if (SequenceNumber != 0L)
            {
                size += 1 + CodedOutputStream.ComputeInt64Size(SequenceNumber);
            }
            if (Revision != 0L)
            {
                size += 1 + CodedOutputStream.ComputeInt64Size(Revision);
            }
            if (Name.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Name);
            }
            size += tags_.CalculateSize(_repeated_tags_codec);
            if (Category != 0)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)Category);
            }
            size += labels_.CalculateSize(_repeated_labels_codec);
            size += values_.CalculateSize(_repeated_values_codec);
            if (Direction != 0)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)Direction);
            }
            if (Level != 0)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)Level);
            }
            if (Offset != 0L)
            {
                size += 1 + CodedOutputStream.ComputeInt64Size(Offset);
            }
            if (Title.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Title);
            }
            if (Payload.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeBytesSize(Payload);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(Envelope other)
        {
            if (other == null)
            {
                return;
            }
            if (other.Kind != 0)
            {
                Kind = other.Kind;
            }
            if (other.SequenceNumber != 0L)
            {
                SequenceNumber = other.SequenceNumber;
            }
            if (other.Revision != 0L)
            {
                Revision = other.Revision;
            }
            if (other.Name.Length != 0)
            {
                Name = other.Name;
            }
            tags_.Add(other.tags_);
            if (other.Category != 0)
            {
                Category = other.Category;
            }
            labels_.Add(other.labels_);
            values_.Add(other.values_);
            if (other.Direction != 0)
            {
                Direction = other.Direction;
            }
            if (other.Level != 0)
            {
                Level = other.Level;
            }
            if (other.Offset != 0L)
            {
                Offset = other.Offset;
            }
            if (other.Title.Length != 0)
            {
                Title = other.Title;
            }
            if (other.Payload.Length != 0)
            {
                Payload = other.Payload;
            }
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
                    // Abort on any end group tag.
                    return;
                }
                switch (tag)
                {
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 8:
                        Kind = (ActionType)input.ReadEnum();
                        break;
                    case 16:
                        SequenceNumber = input.ReadInt64();
                        break;
                    case 24:
                        Revision = input.ReadInt64();
                        break;
                    case 34:
                        Name = input.ReadString();
                        break;
                    case 42:
                        tags_.AddEntriesFrom(ref input, _repeated_tags_codec);
                        break;
                    case 48:
                        Category = (LanguageIdentifier)input.ReadEnum();
                        break;
                    case 56:
                    case 58:
                        labels_.AddEntriesFrom(ref input, _repeated_labels_codec);
                        break;
                    case 72:
                    case 74:
                        values_.AddEntriesFrom(ref input, _repeated_values_codec);
                        break;
                    case 80:
                        Direction = (ActivationMethod)input.ReadEnum();
                        break;
                    case 88:
                        Level = (LanguageIdentifier)input.ReadEnum();
                        break;
                    case 96:
                        Offset = input.ReadInt64();
                        break;
                    case 106:
                        Title = input.ReadString();
                        break;
                    case 114:
                        Payload = input.ReadBytes();
                        break;
                }
            }
        }
    }
}
