using Google.Protobuf;
using Google.Protobuf.Collections;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace Messages
{
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class QueryRequest2 : IMessage<QueryRequest2>, IMessage, IEquatable<QueryRequest2>, IDeepCloneable<QueryRequest2>, IBufferMessage
    {
        private static readonly MessageParser<QueryRequest2> _parser = new MessageParser<QueryRequest2>(() => new QueryRequest2());
        private static readonly FieldCodec<string> _repeated_exclusions_codec = FieldCodec.ForString(18u);
        private static readonly FieldCodec<string> _repeated_sources_codec = FieldCodec.ForString(26u);
        private static readonly FieldCodec<string> _repeated_targets_codec = FieldCodec.ForString(34u);

        private UnknownFieldSet _unknownFields;
        private int limit_;
        private readonly RepeatedField<string> exclusions_ = new RepeatedField<string>();
        private readonly RepeatedField<string> sources_ = new RepeatedField<string>();
        private readonly RepeatedField<string> targets_ = new RepeatedField<string>();
        private MessageKey phase_ = MessageKey.MessageIdentifierUnknown;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageParser<QueryRequest2> Parser => _parser;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor IMessage.Descriptor =>
            throw new NotSupportedException("descriptors stripped");

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public QueryRequest2()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public QueryRequest2(QueryRequest2 other) : this()
        {
            limit_ = other.limit_;
            exclusions_ = other.exclusions_.Clone();
            sources_ = other.sources_.Clone();
            targets_ = other.targets_.Clone();
            phase_ = other.phase_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public QueryRequest2 Clone()
        {
            return new QueryRequest2(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int Limit
        {
            get { return limit_; }
            set { limit_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<string> Exclusions
        {
            get { return exclusions_; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<string> Sources
        {
            get { return sources_; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<string> Targets
        {
            get { return targets_; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public MessageKey Phase
        {
            get { return phase_; }
            set { phase_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as QueryRequest2);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(QueryRequest2 other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(other, this)) return true;
            if (Limit != other.Limit) return false;
            if (!exclusions_.Equals(other.exclusions_)) return false;
            if (!sources_.Equals(other.sources_)) return false;
            if (!targets_.Equals(other.targets_)) return false;
            if (Phase != other.Phase) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (Limit != 0) hash ^= Limit.GetHashCode();
            hash ^= exclusions_.GetHashCode();
            hash ^= sources_.GetHashCode();
            hash ^= targets_.GetHashCode();
            if (Phase != MessageKey.MessageIdentifierUnknown) hash ^= Phase.GetHashCode();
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
            if (Limit != 0)
            {
                output.WriteRawTag(8);
                output.WriteInt32(Limit);
            }
            exclusions_.WriteTo(ref output, _repeated_exclusions_codec);
            sources_.WriteTo(ref output, _repeated_sources_codec);
            targets_.WriteTo(ref output, _repeated_targets_codec);
            if (Phase != MessageKey.MessageIdentifierUnknown)
            {
                output.WriteRawTag(40);
                output.WriteEnum((int)Phase);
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
            if (Limit != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(Limit);
            }
            size += exclusions_.CalculateSize(_repeated_exclusions_codec);
            size += sources_.CalculateSize(_repeated_sources_codec);
            size += targets_.CalculateSize(_repeated_targets_codec);
            if (Phase != MessageKey.MessageIdentifierUnknown)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)Phase);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(QueryRequest2 other)
        {
            if (other == null)
            {
                return;
            }
            if (other.Limit != 0)
            {
                Limit = other.Limit;
            }
            exclusions_.Add(other.exclusions_);
            sources_.Add(other.sources_);
            targets_.Add(other.targets_);
            if (other.Phase != MessageKey.MessageIdentifierUnknown)
            {
                Phase = other.Phase;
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
                        Limit = input.ReadInt32();
                        break;
                    case 18:
                        exclusions_.AddEntriesFrom(ref input, _repeated_exclusions_codec);
                        break;
                    case 26:
                        sources_.AddEntriesFrom(ref input, _repeated_sources_codec);
                        break;
                    case 34:
                        targets_.AddEntriesFrom(ref input, _repeated_targets_codec);
                        break;
                    case 40:
                        Phase = (MessageKey)input.ReadEnum();
                        break;
                }
            }
        }
    }
}
