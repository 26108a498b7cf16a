using Google.Protobuf;
using Google.Protobuf.Collections;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace Messages
{
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class Record : IMessage<Record>, IMessage, IEquatable<Record>, IDeepCloneable<Record>, IBufferMessage
    {
        private static readonly MessageParser<Record> _parser = new MessageParser<Record>(() => new Record());
        private static readonly FieldCodec<Envelope> _repeated_items_codec = FieldCodec.ForMessage(42u, Envelope.Parser);

        private UnknownFieldSet _unknownFields;
        private string identifier_ = "";
        private LanguageIdentifier kind_;
        private ActivationMethod status_;
        private string title_ = "";
        private readonly RepeatedField<Envelope> items_ = new RepeatedField<Envelope>();

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageParser<Record> Parser => _parser;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor IMessage.Descriptor =>
            throw new NotSupportedException("descriptors stripped");

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Record()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Record(Record other) : this()
        {
            identifier_ = other.identifier_;
            kind_ = other.kind_;
            status_ = other.status_;
            title_ = other.title_;
            items_ = other.items_.Clone();
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Record Clone()
        {
            return new Record(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string Identifier
        {
            get { return identifier_; }
            set { identifier_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public LanguageIdentifier Kind
        {
            get { return kind_; }
            set { kind_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public ActivationMethod Status
        {
            get { return status_; }
            set { status_ = value; }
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
        public RepeatedField<Envelope> Items
        {
            get { return items_; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as Record);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(Record other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(other, this)) return true;
            if (Identifier != other.Identifier) return false;
            if (Kind != other.Kind) return false;
            if (Status != other.Status) return false;
            if (Title != other.Title) return false;
            if (!items_.Equals(other.items_)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (Identifier.Length != 0) hash ^= Identifier.GetHashCode();
            if (Kind != 0) hash ^= Kind.GetHashCode();
            if (Status != 0) hash ^= Status.GetHashCode();
            if (Title.Length != 0) hash ^= Title.GetHashCode();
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
            if (Identifier.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(Identifier);
            }
            if (Kind != 0)
            {
                output.WriteRawTag(16);
                output.WriteEnum((int)Kind);
            }
            if (Status != 0)
            {
                output.WriteRawTag(24);
                output.WriteEnum((int)Status);
            }
            if (Title.Length != 0)
            {
                output.WriteRawTag(34);
                output.WriteString(Title);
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
            if (Identifier.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Identifier);
            }
            if (Kind != 0)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)Kind);
            }
            if (Status != 0)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)Status);
            }
            if (Title.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Title);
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
        public void MergeFrom(Record other)
        {
            if (other == null)
            {
                return;
            }
            if (other.Identifier.Length != 0)
            {
                Identifier = other.Identifier;
            }
            if (other.Kind != 0)
            {
                Kind = other.Kind;
            }
            if (other.Status != 0)
            {
                Status = other.Status;
            }
            if (other.Title.Length != 0)
            {
                Title = other.Title;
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
                        Identifier = input.ReadString();
                        break;
                    case 16:
                        Kind = (LanguageIdentifier)input.ReadEnum();
                        break;
                    case 24:
                        Status = (ActivationMethod)input.ReadEnum();
                        break;
                    case 34:
                        Title = input.ReadString();
                        break;
                    case 42:
                        items_.AddEntriesFrom(ref input, _repeated_items_codec);
                        break;
                }
            }
        }
    }
}
