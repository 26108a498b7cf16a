using Google.Protobuf;
using Google.Protobuf.Collections;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace App.Messages
{
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class ExtendedRecordMessage : IMessage<ExtendedRecordMessage>, IMessage, IEquatable<ExtendedRecordMessage>, IDeepCloneable<ExtendedRecordMessage>, IBufferMessage
    {
        private static readonly MessageParser<ExtendedRecordMessage> _parser = new MessageParser<ExtendedRecordMessage>(() => new ExtendedRecordMessage());
        private static readonly FieldCodec<string> _repeated_labels_codec = FieldCodec.ForString(66u);

        private UnknownFieldSet _unknownFields;
        private string name_ = "";
        private string kind_ = "";
        private long timestamp_;
        private string summary_ = "";
        private string tag_ = "";
        private string owner_ = "";
        private string location_ = "";
        private readonly RepeatedField<string> labels_ = new RepeatedField<string>();

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageParser<ExtendedRecordMessage> Parser => _parser;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor IMessage.Descriptor =>
            throw new NotSupportedException("descriptors stripped");

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public ExtendedRecordMessage()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public ExtendedRecordMessage(ExtendedRecordMessage other) : this()
        {
            name_ = other.name_;
            kind_ = other.kind_;
            timestamp_ = other.timestamp_;
            summary_ = other.summary_;
            tag_ = other.tag_;
            owner_ = other.owner_;
            location_ = other.location_;
            labels_ = other.labels_.Clone();
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public ExtendedRecordMessage Clone()
        {
            return new ExtendedRecordMessage(this);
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
        public string Kind
        {
            get { return kind_; }
            set { kind_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public long Timestamp
        {
            get { return timestamp_; }
            set { timestamp_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string Summary
        {
            get { return summary_; }
            set { summary_ = ProtoPreconditions.CheckNotNull(value, "value"); }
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
        public string Owner
        {
            get { return owner_; }
            set { owner_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string Location
        {
            get { return location_; }
            set { location_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<string> Labels
        {
            get { return labels_; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as ExtendedRecordMessage);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(ExtendedRecordMessage other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(other, this)) return true;
            if (Name != other.Name) return false;
            if (Kind != other.Kind) return false;
            if (Timestamp != other.Timestamp) return false;
            if (Summary != other.Summary) return false;
            if (Tag != other.Tag) return false;
            if (Owner != other.Owner) return false;
            if (Location != other.Location) return false;
            if (!labels_.Equals(other.labels_)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (Name.Length != 0) hash ^= Name.GetHashCode();
            if (Kind.Length != 0) hash ^= Kind.GetHashCode();
            if (Timestamp != 0L) hash ^= Timestamp.GetHashCode();
            if (Summary.Length != 0) hash ^= Summary.GetHashCode();
            if (Tag.Length != 0) hash ^= Tag.GetHashCode();
            if (Owner.Length != 0) hash ^= Owner.GetHashCode();
            if (Location.Length != 0) hash ^= Location.GetHashCode();
            hash ^= labels_.GetHashCode();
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
            if (Kind.Length != 0)
            {
                output.WriteRawTag(18);
                output.WriteString(Kind);
            }
            if (Timestamp != 0L)
            {
                output.WriteRawTag(24);
                output.WriteInt64(Timestamp);
            }
            if (Summary.Length != 0)
            {
                output.WriteRawTag(34);
                output.WriteString(Summary);
            }
            if (Tag.Length != 0)
            {
                output.WriteRawTag(42);
                output.WriteString(Tag);
            }
            if (Owner.Length != 0)
            {
                output.WriteRawTag(50);
                output.WriteString(Owner);
            }
            if (Location.Length != 0)
            {
                output.WriteRawTag(58);
                output.WriteString(Location);
            }
            labels_.WriteTo(ref output, _repeated_labels_codec);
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
            if (Kind.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Kind);
            }
            if (Timestamp != 0L)
            {
                size += 1 + CodedOutputStream.ComputeInt64Size(Timestamp);
            }
            if (Summary.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Summary);
            }
            if (Tag.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Tag);
            }
            if (Owner.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Owner);
            }
            if (Location.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Location);
            }
            size += labels_.CalculateSize(_repeated_labels_codec);
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(ExtendedRecordMessage other)
        {
            if (other == null)
            {
                return;
            }
            if (other.Name.Length != 0)
            {
                Name = other.Name;
            }
            if (other.Kind.Length != 0)
            {
                Kind = other.Kind;
            }
            if (other.Timestamp != 0L)
            {
                Timestamp = other.Timestamp;
            }
            if (other.Summary.Length != 0)
            {
                Summary = other.Summary;
            }
            if (other.Tag.Length != 0)
            {
                Tag = other.Tag;
            }
            if (other.Owner.Length != 0)
            {
                Owner = other.Owner;
            }
            if (other.Location.Length != 0)
            {
                Location = other.Location;
            }
            labels_.Add(other.labels_);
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
                        Kind = input.ReadString();
                        break;
                    case 24:
                        Timestamp = input.ReadInt64();
                        break;
                    case 34:
                        Summary = input.ReadString();
                        break;
                    case 42:
                        Tag = input.ReadString();
                        break;
                    case 50:
                        Owner = input.ReadString();
                        break;
                    case 58:
                        Location = input.ReadString();
                        break;
                    case 66:
                        labels_.AddEntriesFrom(ref input, _repeated_labels_codec);
                        break;
                }
            }
        }
    }
}
