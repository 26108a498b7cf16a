using Google.Protobuf;
using Google.Protobuf.Collections;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace Messages
{
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class SyncRecord : IMessage<SyncRecord>, IMessage, IEquatable<SyncRecord>, IDeepCloneable<SyncRecord>, IBufferMessage
    {
        private static readonly MessageParser<SyncRecord> _parser = new MessageParser<SyncRecord>(() => new SyncRecord());
        private static readonly FieldCodec<string> _repeated_aliases_codec = FieldCodec.ForString(74u);

        private UnknownFieldSet _unknownFields;
        private long id_;
        private string name_ = "";
        private Interval start_;
        private Interval end_;
        private long sequence_;
        private long timestamp_;
        private bool enabled_;
        private ItemList detail_;
        private readonly RepeatedField<string> aliases_ = new RepeatedField<string>();

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageParser<SyncRecord> Parser => _parser;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor IMessage.Descriptor =>
            throw new NotSupportedException("descriptors stripped");

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public SyncRecord()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public SyncRecord(SyncRecord other) : this()
        {
            id_ = other.id_;
            name_ = other.name_;
            start_ = other.start_ != null ? other.start_.Clone() : null;
            end_ = other.end_ != null ? other.end_.Clone() : null;
            sequence_ = other.sequence_;
            timestamp_ = other.timestamp_;
            enabled_ = other.enabled_;
            detail_ = other.detail_ != null ? other.detail_.Clone() : null;
            aliases_ = other.aliases_.Clone();
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public SyncRecord Clone()
        {
            return new SyncRecord(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public long Id
        {
            get { return id_; }
            set { id_ = value; }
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
        public Interval Start
        {
            get { return start_; }
            set { start_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Interval End
        {
            get { return end_; }
            set { end_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public long Sequence
        {
            get { return sequence_; }
            set { sequence_ = value; }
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
        public bool Enabled
        {
            get { return enabled_; }
            set { enabled_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public ItemList Detail
        {
            get { return detail_; }
            set { detail_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<string> Aliases
        {
            get { return aliases_; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as SyncRecord);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(SyncRecord other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(other, this)) return true;
            if (Id != other.Id) return false;
            if (Name != other.Name) return false;
            if (!Equals(Start, other.Start)) return false;
            if (!Equals(End, other.End)) return false;
            if (Sequence != other.Sequence) return false;
            if (Timestamp != other.Timestamp) return false;
            if (Enabled != other.Enabled) return false;
            if (!Equals(Detail, other.Detail)) return false;
            if (!aliases_.Equals(other.aliases_)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (Id != 0L) hash ^= Id.GetHashCode();
            if (Name.Length != 0) hash ^= Name.GetHashCode();
            if (start_ != null) hash ^= Start.GetHashCode();
            if (end_ != null) hash ^= End.GetHashCode();
            if (Sequence != 0L) hash ^= Sequence.GetHashCode();
            if (Timestamp != 0L) hash ^= Timestamp.GetHashCode();
            if (Enabled != false) hash ^= Enabled.GetHashCode();
            if (detail_ != null) hash ^= Detail.GetHashCode();
            hash ^= aliases_.GetHashCode();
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
            if (Id != 0L)
            {
                output.WriteRawTag(8);
                output.WriteInt64(Id);
            }
            if (Name.Length != 0)
            {
                output.WriteRawTag(18);
                output.WriteString(Name);
            }
            if (start_ != null)
            {
                output.WriteRawTag(26);
                output.WriteMessage(Start);
            }
            if (end_ != null)
            {
                output.WriteRawTag(34);
                output.WriteMessage(End);
            }
            if (Sequence != 0L)
            {
                output.WriteRawTag(40);
                output.WriteInt64(Sequence);
            }
            if (Timestamp != 0L)
            {
                output.WriteRawTag(48);
                output.WriteInt64(Timestamp);
            }
            if (Enabled != false)
            {
                output.WriteRawTag(56);
                output.WriteBool(Enabled);
            }
            if (detail_ != null)
            {
                output.WriteRawTag(66);
                output.WriteMessage(Detail);
            }
            aliases_.WriteTo(ref output, _repeated_aliases_codec);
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
            if (Id != 0L)
            {
                size += 1 + CodedOutputStream.ComputeInt64Size(Id);
            }
            if (Name.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Name);
            }
            if (start_ != null)
            {
                size += 1 + CodedOutputStream.ComputeMessageSize(Start);
            }
            if (end_ != null)
            {
                size += 1 + CodedOutputStream.ComputeMessageSize(End);
            }
            if (Sequence != 0L)
            {
                size += 1 + CodedOutputStream.ComputeInt64Size(Sequence);
            }
            if (Timestamp != 0L)
            {
                size += 1 + CodedOutputStream.ComputeInt64Size(Timestamp);
            }
            if (Enabled != false)
            {
                size += 1 + 1;
            }
            if (detail_ != null)
            {
                size += 1 + CodedOutputStream.ComputeMessageSize(Detail);
            }
            size += aliases_.CalculateSize(_repeated_aliases_codec);
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(SyncRecord other)
        {
            if (other == null)
            {
                return;
            }
            if (other.Id != 0L)
            {
                Id = other.Id;
            }
            if (other.Name.Length != 0)
            {
                Name = other.Name;
            }
            if (other.start_ != null)
            {
                if (start_ == null)
                {
                    Start = new Interval();
                }
                Start.MergeFrom(other.Start);
            }
            if (other.end_ != null)
            {
                if (end_ == null)
                {
                    End = new Interval();
                }
                End.MergeFrom(other.End);
            }
            if (other.Sequence != 0L)
            {
                Sequence = other.Sequence;
            }
            if (other.Timestamp != 0L)
            {
                Timestamp = other.Timestamp;
            }
            if (other.Enabled != false)
            {
                Enabled = other.Enabled;
            }
            if (other.detail_ != null)
            {
                if (detail_ == null)
                {
                    Detail = new ItemList();
                }
                Detail.MergeFrom(other.Detail);
            }
            aliases_.Add(other.aliases_);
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
                        Id = input.ReadInt64();
                        break;
                    case 18:
                        Name = input.ReadString();
                        break;
                    case 26:
                        if (start_ == null)
                        {
                            Start = new Interval();
                        }
                        input.ReadMessage(Start);
                        break;
                    case 34:
                        if (end_ == null)
                        {
                            End = new Interval();
                        }
                        input.ReadMessage(End);
                        break;
                    case 40:
                        Sequence = input.ReadInt64();
                        break;
                    case 48:
                        Timestamp = input.ReadInt64();
                        break;
                    case 56:
                        Enabled = input.ReadBool();
                        break;
                    case 66:
                        if (detail_ == null)
                        {
                            Detail = new ItemList();
                        }
                        input.ReadMessage(Detail);
                        break;
                    case 74:
                        aliases_.AddEntriesFrom(ref input, _repeated_aliases_codec);
                        break;
                }
            }
        }
    }
}
