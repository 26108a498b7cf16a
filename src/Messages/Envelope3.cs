using Google.Protobuf;
using Google.Protobuf.Collections;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace Messages
{
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class Envelope3 : IMessage<Envelope3>, IMessage, IEquatable<Envelope3>, IDeepCloneable<Envelope3>, IBufferMessage
    {
        private static readonly MessageParser<Envelope3> _parser = new MessageParser<Envelope3>(() => new Envelope3());

        private UnknownFieldSet _unknownFields;
        private string name_ = "";
        private string category_ = "";
        private Metadata2 payload_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageParser<Envelope3> Parser => _parser;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor IMessage.Descriptor =>
            throw new NotSupportedException("descriptors stripped");

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Envelope3()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Envelope3(Envelope3 other) : this()
        {
            name_ = other.name_;
            category_ = other.category_;
            payload_ = other.payload_ != null ? other.payload_.Clone() : null;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Envelope3 Clone()
        {
            return new Envelope3(this);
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
        public string Category
        {
            get { return category_; }
            set { category_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Metadata2 Payload
        {
            get { return payload_; }
            set { payload_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as Envelope3);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(Envelope3 other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(other, this)) return true;
            if (Name != other.Name) return false;
            if (Category != other.Category) return false;
            if (!Equals(Payload, other.Payload)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (Name.Length != 0) hash ^= Name.GetHashCode();
            if (Category.Length != 0) hash ^= Category.GetHashCode();
            if (payload_ != null) hash ^= Payload.GetHashCode();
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
            if (Category.Length != 0)
            {
                output.WriteRawTag(18);
                output.WriteString(Category);
            }
            if (payload_ != null)
            {
                output.WriteRawTag(26);
                output.WriteMessage(Payload);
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
            if (Name.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Name);
            }
            if (Category.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Category);
            }
            if (payload_ != null)
            {
                size += 1 + CodedOutputStream.ComputeMessageSize(Payload);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(Envelope3 other)
        {
            if (other == null)
            {
                return;
            }
            if (other.Name.Length != 0)
            {
                Name = other.Name;
            }
            if (other.Category.Length != 0)
            {
                Category = other.Category;
            }
            if (other.payload_ != null)
            {
                if (payload_ == null)
                {
                    Payload = new Metadata2();
                }
                Payload.MergeFrom(other.Payload);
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
                        Name = input.ReadString();
                        break;
                    case 18:
                        Category = input.ReadString();
                        break;
                    case 26:
                        if (payload_ == null)
                        {
                            Payload = new Metadata2();
                        }
                        input.ReadMessage(Payload);
                        break;
                }
            }
        }
    }
}
