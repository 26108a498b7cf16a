using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace Messages
{
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class AutomatedAction : IMessage<AutomatedAction>, IMessage, IEquatable<AutomatedAction>, IDeepCloneable<AutomatedAction>, IBufferMessage
    {
        private static readonly MessageParser<AutomatedAction> _parser = new MessageParser<AutomatedAction>(() => new AutomatedAction());

        private UnknownFieldSet _unknownFields;
        private global::Messages.AutomatedAction.Types.ActionType actionType_;
        private int wordLimit_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageParser<AutomatedAction> Parser => _parser;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor IMessage.Descriptor =>
            throw new NotSupportedException("descriptors stripped");

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public AutomatedAction()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public AutomatedAction(AutomatedAction other) : this()
        {
            actionType_ = other.actionType_;
            wordLimit_ = other.wordLimit_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public AutomatedAction Clone()
        {
            return new AutomatedAction(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public global::Messages.AutomatedAction.Types.ActionType ActionType
        {
            get { return actionType_; }
            set { actionType_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int WordLimit
        {
            get { return wordLimit_; }
            set { wordLimit_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as AutomatedAction);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(AutomatedAction other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(other, this)) return true;
            if (ActionType != other.ActionType) return false;
            if (WordLimit != other.WordLimit) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (ActionType != 0) hash ^= ActionType.GetHashCode();
            if (WordLimit != 0) hash ^= WordLimit.GetHashCode();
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
            if (ActionType != 0)
            {
                output.WriteRawTag(8);
                output.WriteEnum((int)ActionType);
            }
            if (WordLimit != 0)
            {
                output.WriteRawTag(16);
                output.WriteInt32(WordLimit);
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
            if (ActionType != 0)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)ActionType);
            }
            if (WordLimit != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(WordLimit);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(AutomatedAction other)
        {
            if (other == null)
            {
                return;
            }
            if (other.ActionType != 0)
            {
                ActionType = other.ActionType;
            }
            if (other.WordLimit != 0)
            {
                WordLimit = other.WordLimit;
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
                        ActionType = (global::Messages.AutomatedAction.Types.ActionType)input.ReadEnum();
                        break;
                    case 16:
                        WordLimit = input.ReadInt32();
                        break;
                }
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static class Types
        {
            public enum ActionType
            {
                [OriginalName("ACTION_TYPE_UNKNOWN")] Unknown = 0,
                [OriginalName("SELECT_SPECIFIED_WORDS")] SelectSpecifiedWords = 1,
            }
        }
    }
}
