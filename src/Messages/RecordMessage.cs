using Google.Protobuf;
using Google.Protobuf.Collections;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace App.Messages
{
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class RecordMessage : IMessage<RecordMessage>, IMessage, IEquatable<RecordMessage>, IDeepCloneable<RecordMessage>, IBufferMessage
    {
        private static readonly MessageParser<RecordMessage> _parser = new MessageParser<RecordMessage>(() => new RecordMessage());

        private UnknownFieldSet _unknownFields;
        private string description_ = "";
        private string title_ = "";
        private int index_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageParser<RecordMessage> Parser => _parser;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor IMessage.Descriptor =>
            throw new NotSupportedException("descriptors stripped");

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RecordMessage()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RecordMessage(RecordMessage other) : this()
        {
            description_ = other.description_;
            title_ = other.title_;
            index_ = other.index_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RecordMessage Clone()
        {
            return new RecordMessage(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string Description
        {
            get { return description_; }
            set { description_ = ProtoPreconditions.CheckNotNull(value, "value"); }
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
        public int Index
        {
            get { return index_; }
            set { index_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as RecordMessage);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(RecordMessage other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(other, this)) return true;
            if (Description != other.Description) return false;
            if (Title != other.Title) return false;
            if (Index != other.Index) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (Description.Length != 0) hash ^= Description.GetHashCode();
            if (Title.Length != 0) hash ^= Title.GetHashCode();
            if (Index != 0) hash ^= Index.GetHashCode();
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
            if (Description.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(Description);
            }
            if (Title.Length != 0)
            {
                output.WriteRawTag(18);
                output.WriteString(Title);
            }
            if (Index != 0)
            {
                output.WriteRawTag(24);
                output.WriteInt32(Index);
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
            if (Description.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Description);
            }
            if (Title.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Title);
            }
            if (Index != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(Index);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(RecordMessage other)
        {
            if (other == null)
            {
                return;
            }
            if (other.Description.Length != 0)
            {
                Description = other.Description;
            }
            if (other.Title.Length != 0)
            {
                Title = other.Title;
            }
            if (other.Index != 0)
            {
                Index = other.Index;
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
                        Description = input.ReadString();
                        break;
                    case 18:
                        Title = input.ReadString();
                        break;
                    case 24:
                        Index = input.ReadInt32();
                        break;
                }
            }
        }
    }
}
