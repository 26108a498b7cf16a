using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace Messages
{
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class QueryRequest : IMessage<QueryRequest>, IMessage, IEquatable<QueryRequest>, IDeepCloneable<QueryRequest>, IBufferMessage
    {
        private static readonly MessageParser<QueryRequest> _parser = new MessageParser<QueryRequest>(() => new QueryRequest());
        private static readonly FieldCodec<string> _repeated_labels_codec = FieldCodec.ForString(10u);

        private UnknownFieldSet _unknownFields;
        private readonly RepeatedField<string> labels_ = new RepeatedField<string>();
        private global::Messages.QueryRequest.TimeRanges.TimePeriod period_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageParser<QueryRequest> Parser => _parser;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor IMessage.Descriptor =>
            throw new NotSupportedException("descriptors stripped");

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public QueryRequest()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public QueryRequest(QueryRequest other) : this()
        {
            labels_ = other.labels_.Clone();
            period_ = other.period_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public QueryRequest Clone()
        {
            return new QueryRequest(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<string> Labels
        {
            get { return labels_; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public global::Messages.QueryRequest.TimeRanges.TimePeriod Period
        {
            get { return period_; }
            set { period_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as QueryRequest);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(QueryRequest other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(other, this)) return true;
            if (!labels_.Equals(other.labels_)) return false;
            if (Period != other.Period) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            hash ^= labels_.GetHashCode();
            if (Period != 0) hash ^= Period.GetHashCode();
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
            labels_.WriteTo(ref output, _repeated_labels_codec);
            if (Period != 0)
            {
                output.WriteRawTag(16);
                output.WriteEnum((int)Period);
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
            size += labels_.CalculateSize(_repeated_labels_codec);
            if (Period != 0)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)Period);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(QueryRequest other)
        {
            if (other == null)
            {
                return;
            }
            labels_.Add(other.labels_);
            if (other.Period != 0)
            {
                Period = other.Period;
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
                    case 10:
                        labels_.AddEntriesFrom(ref input, _repeated_labels_codec);
                        break;
                    case 16:
                        Period = (global::Messages.QueryRequest.TimeRanges.TimePeriod)input.ReadEnum();
                        break;
                }
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static class TimeRanges
        {
            public enum TimePeriod
            {
                [OriginalName("TIME_PERIOD_UNSPECIFIED")] Unspecified = 0,
                [OriginalName("TIME_PERIOD_PAST_HOUR")] PastHour = 1,
                [OriginalName("TIME_PERIOD_PAST_DAY")] PastDay = 2,
                [OriginalName("TIME_PERIOD_PAST_WEEK")] PastWeek = 3,
                [OriginalName("TIME_PERIOD_PAST_MONTH")] PastMonth = 4,
                [OriginalName("TIME_PERIOD_PAST_YEAR")] PastYear = 5,
                [OriginalName("TIME_PERIOD_ALL_TIME")] AllTime = 6,
            }
        }
    }
}
