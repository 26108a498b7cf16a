using Google.Protobuf;
using Google.Protobuf.Collections;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace Messages
{
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class Envelope5 : IMessage<Envelope5>, IMessage, IEquatable<Envelope5>, IDeepCloneable<Envelope5>, IBufferMessage
    {
        private static readonly MessageParser<Envelope5> _parser = new MessageParser<Envelope5>(() => new Envelope5());

        private UnknownFieldSet _unknownFields;
        private LanguageIdentifier category_;
        private LanguageIdentifier level_;
        private LanguageIdentifier state_;
        private LanguageIdentifier origin_;
        private ByteString payload_ = ByteString.Empty;
        private string key_ = "";
        private string tag_ = "";
        private long count_;
        private long size_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageParser<Envelope5> Parser => _parser;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor IMessage.Descriptor =>
            throw new NotSupportedException("descriptors stripped");

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Envelope5()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Envelope5(Envelope5 other) : this()
        {
            category_ = other.category_;
            level_ = other.level_;
            state_ = other.state_;
            origin_ = other.origin_;
            payload_ = other.payload_;
            key_ = other.key_;
            tag_ = other.tag_;
            count_ = other.count_;
            size_ = other.size_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Envelope5 Clone()
        {
            return new Envelope5(this);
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
        public LanguageIdentifier Level
        {
            get { return level_; }
            set { level_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public LanguageIdentifier State
        {
            get { return state_; }
            set { state_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public LanguageIdentifier Origin
        {
            get { return origin_; }
            set { origin_ = value; }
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
        public string Key
        {
            get { return key_; }
            set { key_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string Tag
        {
            get { return tag_; }
            set { tag_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public long Count
        {
            get { return count_; }
            set { count_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public long Size
        {
            get { return size_; }
            set { size_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as Envelope5);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(Envelope5 other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(other, this)) return true;
            if (Category != other.Category) return false;
            if (Level != other.Level) return false;
            if (State != other.State) return false;
            if (Origin != other.Origin) return false;
            if (Payload != other.Payload) return false;
            if (Key != other.Key) return false;
            if (Tag != other.Tag) return false;
            if (Count != other.Count) return false;
            if (Size != other.Size) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (Category != 0) hash ^= Category.GetHashCode();
            if (Level != 0) hash ^= Level.GetHashCode();
            if (State != 0) hash ^= State.GetHashCode();
            if (Origin != 0) hash ^= Origin.GetHashCode();
            if (Payload.Length != 0) hash ^= Payload.GetHashCode();
            if (Key.Length != 0) hash ^= Key.GetHashCode();
            if (Tag.Length != 0) hash ^= Tag.GetHashCode();
            if (Count != 0L) hash ^= Count.GetHashCode();
            if (Size != 0L) hash ^= Size.GetHashCode();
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
            if (Category != 0)
            {
                output.WriteRawTag(8);
                output.WriteEnum((int)Category);
            }
            if (Level != 0)
            {
                output.WriteRawTag(16);
                output.WriteEnum((int)Level);
            }
            if (State != 0)
            {
                output.WriteRawTag(24);
                output.WriteEnum((int)State);
            }
            if (Origin != 0)
            {
                output.WriteRawTag(32);
                output.WriteEnum((int)Origin);
            }
            if (Payload.Length != 0)
            {
                output.WriteRawTag(42);
                output.WriteBytes(Payload);
            }
            if (Key.Length != 0)
            {
                output.WriteRawTag(50);
                output.WriteString(Key);
            }
            if (Tag.Length != 0)
            {
                output.WriteRawTag(58);
                output.WriteString(Tag);
            }
            if (Count != 0L)
            {
                output.WriteRawTag(64);
                output.WriteInt64(Count);
            }
            if (Size != 0L)
            {
                output.WriteRawTag(72);
                output.WriteInt64(Size);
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
            if (Category != 0)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)Category);
            }
            if (Level != 0)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)Level);
            }
            if (State != 0)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)State);
            }
            if (Origin != 0)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)Origin);
            }
            if (Payload.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeBytesSize(Payload);
            }
            if (Key.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Key);
            }
            if (Tag.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Tag);
            }
            if (Count != 0L)
            {
                size += 1 + CodedOutputStream.ComputeInt64Size(Count);
            }
            if (Size != 0L)
            {
                size += 1 + CodedOutputStream.ComputeInt64Size(Size);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(Envelope5 other)
        {
            if (other == null)
            {
                return;
            }
            if (other.Category != 0)
            {
                Category = other.Category;
            }
            if (other.Level != 0)
            {
                Level = other.Level;
            }
            if (other.State != 0)
            {
                State = other.State;
            }
            if (other.Origin != 0)
            {
                Origin = other.Origin;
            }
            if (other.Payload.Length != 0)
            {
                Payload = other.Payload;
            }
            if (other.Key.Length != 0)
            {
                Key = other.Key;
            }
            if (other.Tag.Length != 0)
            {
                Tag = other.Tag;
            }
            if (other.Count != 0L)
            {
                Count = other.Count;
            }
            if (other.Size != 0L)
            {
                Size = other.Size;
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
                        Category = (LanguageIdentifier)input.ReadEnum();
                        break;
                    case 16:
                        Level = (LanguageIdentifier)input.ReadEnum();
                        break;
                    case 24:
                        State = (LanguageIdentifier)input.ReadEnum();
                        break;
                    case 32:
                        Origin = (LanguageIdentifier)input.ReadEnum();
                        break;
                    case 42:
                        Payload = input.ReadBytes();
                        break;
                    case 50:
                        Key = input.ReadString();
                        break;
                    case 58:
                        Tag = input.ReadString();
                        break;
                    case 64:
                        Count = input.ReadInt64();
                        break;
                    case 72:
                        Size = input.ReadInt64();
                        break;
                }
            }
        }
    }
}
