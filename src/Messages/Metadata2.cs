using Google.Protobuf;
using Google.Protobuf.Collections;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace Messages
{
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class Metadata2 : IMessage<Metadata2>, IMessage, IEquatable<Metadata2>, IDeepCloneable<Metadata2>, IBufferMessage
    {
        private static readonly MessageParser<Metadata2> _parser = new MessageParser<Metadata2>(() => new Metadata2());

        private UnknownFieldSet _unknownFields;
        private string title_ = "";
        private string owner_ = "";
        private bool isArchived_;
        private bool isLocked_;
        private bool isPublic_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageParser<Metadata2> Parser => _parser;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor IMessage.Descriptor =>
            throw new NotSupportedException("descriptors stripped");

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Metadata2()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Metadata2(Metadata2 other) : this()
        {
            title_ = other.title_;
            owner_ = other.owner_;
            isArchived_ = other.isArchived_;
            isLocked_ = other.isLocked_;
            isPublic_ = other.isPublic_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Metadata2 Clone()
        {
            return new Metadata2(this);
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
        public string Owner
        {
            get { return owner_; }
            set { owner_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool IsArchived
        {
            get { return isArchived_; }
            set { isArchived_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool IsLocked
        {
            get { return isLocked_; }
            set { isLocked_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool IsPublic
        {
            get { return isPublic_; }
            set { isPublic_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as Metadata2);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(Metadata2 other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(other, this)) return true;
            if (Title != other.Title) return false;
            if (Owner != other.Owner) return false;
            if (IsArchived != other.IsArchived) return false;
            if (IsLocked != other.IsLocked) return false;
            if (IsPublic != other.IsPublic) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (Title.Length != 0) hash ^= Title.GetHashCode();
            if (Owner.Length != 0) hash ^= Owner.GetHashCode();
            if (IsArchived != false) hash ^= IsArchived.GetHashCode();
            if (IsLocked != false) hash ^= IsLocked.GetHashCode();
            if (IsPublic != false) hash ^= IsPublic.GetHashCode();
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
            if (Title.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(Title);
            }
            if (Owner.Length != 0)
            {
                output.WriteRawTag(18);
                output.WriteString(Owner);
            }
            if (IsArchived != false)
            {
                output.WriteRawTag(24);
                output.WriteBool(IsArchived);
            }
            if (IsLocked != false)
            {
                output.WriteRawTag(32);
                output.WriteBool(IsLocked);
            }
            if (IsPublic != false)
            {
                output.WriteRawTag(40);
                output.WriteBool(IsPublic);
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
            if (Title.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Title);
            }
            if (Owner.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Owner);
            }
            if (IsArchived != false)
            {
                size += 1 + 1;
            }
            if (IsLocked != false)
            {
                size += 1 + 1;
            }
            if (IsPublic != false)
            {
                size += 1 + 1;
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(Metadata2 other)
        {
            if (other == null)
            {
                return;
            }
            if (other.Title.Length != 0)
            {
                Title = other.Title;
            }
            if (other.Owner.Length != 0)
            {
                Owner = other.Owner;
            }
            if (other.IsArchived != false)
            {
                IsArchived = other.IsArchived;
            }
            if (other.IsLocked != false)
            {
                IsLocked = other.IsLocked;
            }
            if (other.IsPublic != false)
            {
                IsPublic = other.IsPublic;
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
                        Title = input.ReadString();
                        break;
                    case 18:
                        Owner = input.ReadString();
                        break;
                    case 24:
                        IsArchived = input.ReadBool();
                        break;
                    case 32:
                        IsLocked = input.ReadBool();
                        break;
                    case 40:
                        IsPublic = input.ReadBool();
                        break;
                }
            }
        }
    }
}
