using Google.Protobuf;
using Google.Protobuf.Collections;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace Messages
{
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class Interval : IMessage<Interval>, IMessage, IEquatable<Interval>, IDeepCloneable<Interval>, IBufferMessage
    {
        private static readonly MessageParser<Interval> _parser = new MessageParser<Interval>(() => new Interval());

        private UnknownFieldSet _unknownFields;
        private long origin_;
        private long extent_;
        private long offset_;
        private long length_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageParser<Interval> Parser => _parser;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor IMessage.Descriptor =>
            throw new NotSupportedException("descriptors stripped");

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Interval()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Interval(Interval other) : this()
        {
            origin_ = other.origin_;
            extent_ = other.extent_;
            offset_ = other.offset_;
            length_ = other.length_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Interval Clone()
        {
            return new Interval(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public long Origin
        {
            get { return origin_; }
            set { origin_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public long Extent
        {
            get { return extent_; }
            set { extent_ = value; }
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
        public long Length
        {
            get { return length_; }
            set { length_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as Interval);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(Interval other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(other, this)) return true;
            if (Origin != other.Origin) return false;
            if (Extent != other.Extent) return false;
            if (Offset != other.Offset) return false;
            if (Length != other.Length) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (Origin != 0L) hash ^= Origin.GetHashCode();
            if (Extent != 0L) hash ^= Extent.GetHashCode();
            if (Offset != 0L) hash ^= Offset.GetHashCode();
            if (Length != 0L) hash ^= Length.GetHashCode();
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
            if (Origin != 0L)
            {
                output.WriteRawTag(8);
                output.WriteInt64(Origin);
            }
            if (Extent != 0L)
            {
                output.WriteRawTag(16);
                output.WriteInt64(Extent);
            }
            if (Offset != 0L)
            {
                output.WriteRawTag(24);
                output.WriteInt64(Offset);
            }
            if (Length != 0L)
            {
                output.WriteRawTag(32);
                output.WriteInt64(Length);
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
            if (Origin != 0L)
            {
                size += 1 + CodedOutputStream.ComputeInt64Size(Origin);
            }
            if (Extent != 0L)
            {
                size += 1 + CodedOutputStream.ComputeInt64Size(Extent);
            }
            if (Offset != 0L)
            {
                size += 1 + CodedOutputStream.ComputeInt64Size(Offset);
            }
            if (Length != 0L)
            {
                size += 1 + CodedOutputStream.ComputeInt64Size(Length);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(Interval other)
        {
            if (other == null)
            {
                return;
            }
            if (other.Origin != 0L)
            {
                Origin = other.Origin;
            }
            if (other.Extent != 0L)
            {
                Extent = other.Extent;
            }
            if (other.Offset != 0L)
            {
                Offset = other.Offset;
            }
            if (other.Length != 0L)
            {
                Length = other.Length;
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
                        Origin = input.ReadInt64();
                        break;
                    case 16:
                        Extent = input.ReadInt64();
                        break;
                    case 24:
                        Offset = input.ReadInt64();
                        break;
                    case 32:
                        Length = input.ReadInt64();
                        break;
                }
            }
        }
    }
}
