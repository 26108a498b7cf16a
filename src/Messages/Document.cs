using Google.Protobuf;
using Google.Protobuf.Collections;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace Messages
{
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class Document : IMessage<Document>, IMessage, IEquatable<Document>, IDeepCloneable<Document>, IBufferMessage
    {
        private static readonly MessageParser<Document> _parser = new MessageParser<Document>(() => new Document());
        private static readonly FieldCodec<LanguageIdentifier> _repeated_items_codec =
            FieldCodec.ForEnum(42u, x => (int)x, x => (LanguageIdentifier)x);

        private UnknownFieldSet _unknownFields;
        private string name_ = "";
        private string region_ = "";
        private string owner_ = "";
        private string note_ = "";
        private readonly RepeatedField<LanguageIdentifier> items_ = new RepeatedField<LanguageIdentifier>();

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageParser<Document> Parser => _parser;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor IMessage.Descriptor =>
            throw new NotSupportedException("descriptors stripped");

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Document()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Document(Document other) : this()
        {
            name_ = other.name_;
            region_ = other.region_;
            owner_ = other.owner_;
            note_ = other.note_;
            items_ = other.items_.Clone();
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Document Clone()
        {
            return new Document(this);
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
        public string Region
        {
            get { return region_; }
            set { region_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string Owner
        {
            get { return owner_; }
            set { owner_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string Note
        {
            get { return note_; }
            set { note_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<LanguageIdentifier> Items
        {
            get { return items_; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as Document);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(Document other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(other, this)) return true;
            if (Name != other.Name) return false;
            if (Region != other.Region) return false;
            if (Owner != other.Owner) return false;
            if (Note != other.Note) return false;
            if (!items_.Equals(other.items_)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (Name.Length != 0) hash ^= Name.GetHashCode();
            if (Region.Length != 0) hash ^= Region.GetHashCode();
            if (Owner.Length != 0) hash ^= Owner.GetHashCode();
            if (Note.Length != 0) hash ^= Note.GetHashCode();
            hash ^= items_.GetHashCode();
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
            if (Region.Length != 0)
            {
                output.WriteRawTag(18);
                output.WriteString(Region);
            }
            if (Owner.Length != 0)
            {
                output.WriteRawTag(26);
                output.WriteString(Owner);
            }
            if (Note.Length != 0)
            {
                output.WriteRawTag(34);
                output.WriteString(Note);
            }
            items_.WriteTo(ref output, _repeated_items_codec);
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
            if (Name.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Name);
            }
            if (Region.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Region);
            }
            if (Owner.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Owner);
            }
            if (Note.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Note);
            }
            size += items_.CalculateSize(_repeated_items_codec);
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(Document other)
        {
            if (other == null)
            {
                return;
            }
            if (other.Name.Length != 0)
            {
                Name = other.Name;
            }
            if (other.Region.Length != 0)
            {
                Region = other.Region;
            }
            if (other.Owner.Length != 0)
            {
                Owner = other.Owner;
            }
            if (other.Note.Length != 0)
            {
                Note = other.Note;
            }
            items_.Add(other.items_);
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
                    case 10:
                        Name = input.ReadString();
                        break;
                    case 18:
                        Region = input.ReadString();
                        break;
                    case 26:
                        Owner = input.ReadString();
                        break;
                    case 34:
                        Note = input.ReadString();
                        break;
                    case 40:
                    case 42:
                        items_.AddEntriesFrom(ref input, _repeated_items_codec);
                        break;
                }
            }
        }
    }
}
