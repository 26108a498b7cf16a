using Google.Protobuf;
using Google.Protobuf.Collections;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace Messages
{
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class ItemList : IMessage<ItemList>, IMessage, IEquatable<ItemList>, IDeepCloneable<ItemList>, IBufferMessage
    {
        private static readonly MessageParser<ItemList> _parser = new MessageParser<ItemList>(() => new ItemList());
        private static readonly FieldCodec<Detail> _repeated_items_codec = FieldCodec.ForMessage(10u, Detail.Parser);
        private static readonly FieldCodec<int> _repeated_numbers_codec = FieldCodec.ForInt32(18u);

        private UnknownFieldSet _unknownFields;
        private readonly RepeatedField<Detail> items_ = new RepeatedField<Detail>();
        private readonly RepeatedField<int> numbers_ = new RepeatedField<int>();

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageParser<ItemList> Parser => _parser;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor IMessage.Descriptor =>
            throw new NotSupportedException("descriptors stripped");

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public ItemList()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public ItemList(ItemList other) : this()
        {
            items_ = other.items_.Clone();
            numbers_ = other.numbers_.Clone();
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public ItemList Clone()
        {
            return new ItemList(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<Detail> Items
        {
            get { return items_; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<int> Numbers
        {
            get { return numbers_; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as ItemList);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(ItemList other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(other, this)) return true;
            if (!items_.Equals(other.items_)) return false;
            if (!numbers_.Equals(other.numbers_)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            hash ^= items_.GetHashCode();
            hash ^= numbers_.GetHashCode();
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
            items_.WriteTo(ref output, _repeated_items_codec);
            numbers_.WriteTo(ref output, _repeated_numbers_codec);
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
            size += items_.CalculateSize(_repeated_items_codec);
            size += numbers_.CalculateSize(_repeated_numbers_codec);
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(ItemList other)
        {
            if (other == null)
            {
                return;
            }
            items_.Add(other.items_);
            numbers_.Add(other.numbers_);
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
                        items_.AddEntriesFrom(ref input, _repeated_items_codec);
                        break;
                    case 16:
                    case 18:
                        numbers_.AddEntriesFrom(ref input, _repeated_numbers_codec);
                        break;
                }
            }
        }
    }
}
