using Google.Protobuf;
using Google.Protobuf.Collections;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace Messages
{
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class ConfigRecord : IMessage<ConfigRecord>, IMessage, IEquatable<ConfigRecord>, IDeepCloneable<ConfigRecord>, IBufferMessage
    {
        private static readonly MessageParser<ConfigRecord> _parser = new MessageParser<ConfigRecord>(() => new ConfigRecord());

        private UnknownFieldSet _unknownFields;
        private int firstNumber_;
        private int secondNumber_;
        private int thirdNumber_;
        private int fourthNumber_;
        private int fifthNumber_;
        private int sixthNumber_;
        private int seventhNumber_;
        private int eighthNumber_;
        private long firstLargeNumber_;
        private long secondLargeNumber_;
        private string label_ = "";

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageParser<ConfigRecord> Parser => _parser;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor IMessage.Descriptor =>
            throw new NotSupportedException("descriptors stripped");

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public ConfigRecord()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public ConfigRecord(ConfigRecord other) : this()
        {
            firstNumber_ = other.firstNumber_;
            secondNumber_ = other.secondNumber_;
            thirdNumber_ = other.thirdNumber_;
            fourthNumber_ = other.fourthNumber_;
            fifthNumber_ = other.fifthNumber_;
            sixthNumber_ = other.sixthNumber_;
            seventhNumber_ = other.seventhNumber_;
            eighthNumber_ = other.eighthNumber_;
            firstLargeNumber_ = other.firstLargeNumber_;
            secondLargeNumber_ = other.secondLargeNumber_;
            label_ = other.label_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public ConfigRecord Clone()
        {
            return new ConfigRecord(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int FirstNumber
        {
            get { return firstNumber_; }
            set { firstNumber_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int SecondNumber
        {
            get { return secondNumber_; }
            set { secondNumber_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int ThirdNumber
        {
            get { return thirdNumber_; }
            set { thirdNumber_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int FourthNumber
        {
            get { return fourthNumber_; }
            set { fourthNumber_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int FifthNumber
        {
            get { return fifthNumber_; }
            set { fifthNumber_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int SixthNumber
        {
            get { return sixthNumber_; }
            set { sixthNumber_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int SeventhNumber
        {
            get { return seventhNumber_; }
            set { seventhNumber_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int EighthNumber
        {
            get { return eighthNumber_; }
            set { eighthNumber_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public long FirstLargeNumber
        {
            get { return firstLargeNumber_; }
            set { firstLargeNumber_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public long SecondLargeNumber
        {
            get { return secondLargeNumber_; }
            set { secondLargeNumber_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string Label
        {
            get { return label_; }
            set { label_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as ConfigRecord);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(ConfigRecord other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(other, this)) return true;
            if (FirstNumber != other.FirstNumber) return false;
            if (SecondNumber != other.SecondNumber) return false;
            if (ThirdNumber != other.ThirdNumber) return false;
            if (FourthNumber != other.FourthNumber) return false;
            if (FifthNumber != other.FifthNumber) return false;
            if (SixthNumber != other.SixthNumber) return false;
            if (SeventhNumber != other.SeventhNumber) return false;
            if (EighthNumber != other.EighthNumber) return false;
            if (FirstLargeNumber != other.FirstLargeNumber) return false;
            if (SecondLargeNumber != other.SecondLargeNumber) return false;
            if (Label != other.Label) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (FirstNumber != 0) hash ^= FirstNumber.GetHashCode();
            if (SecondNumber != 0) hash ^= SecondNumber.GetHashCode();
            if (ThirdNumber != 0) hash ^= ThirdNumber.GetHashCode();
            if (FourthNumber != 0) hash ^= FourthNumber.GetHashCode();
            if (FifthNumber != 0) hash ^= FifthNumber.GetHashCode();
            if (SixthNumber != 0) hash ^= SixthNumber.GetHashCode();
            if (SeventhNumber != 0) hash ^= SeventhNumber.GetHashCode();
            if (EighthNumber != 0) hash ^= EighthNumber.GetHashCode();
            if (FirstLargeNumber != 0L) hash ^= FirstLargeNumber.GetHashCode();
            if (SecondLargeNumber != 0L) hash ^= SecondLargeNumber.GetHashCode();
            if (Label.Length != 0) hash ^= Label.GetHashCode();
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
            if (FirstNumber != 0)
            {
                output.WriteRawTag(8);
                output.WriteInt32(FirstNumber);
            }
            if (SecondNumber != 0)
            {
                output.WriteRawTag(16);
                output.WriteInt32(SecondNumber);
            }
            if (ThirdNumber != 0)
            {
                output.WriteRawTag(24);
                output.WriteInt32(ThirdNumber);
            }
            if (FourthNumber != 0)
            {
                output.WriteRawTag(32);
                output.WriteInt32(FourthNumber);
            }
            if (FifthNumber != 0)
            {
                output.WriteRawTag(40);
                output.WriteInt32(FifthNumber);
            }
            if (SixthNumber != 0)
            {
                output.WriteRawTag(48);
                output.WriteInt32(SixthNumber);
            }
            if (SeventhNumber != 0)
            {
                output.WriteRawTag(56);
                output.WriteInt32(SeventhNumber);
            }
            if (EighthNumber != 0)
            {
                output.WriteRawTag(64);
                output.WriteInt32(EighthNumber);
            }
            if (FirstLargeNumber != 0L)
            {
                output.WriteRawTag(72);
                output.WriteInt64(FirstLargeNumber);
            }
            if (SecondLargeNumber != 0L)
            {
                output.WriteRawTag(80);
                output.WriteInt64(SecondLargeNumber);
            }
            if (Label.Length != 0)
            {
                output.WriteRawTag(90);
                output.WriteString(Label);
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
            if (FirstNumber != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(FirstNumber);
            }
            if (SecondNumber != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(SecondNumber);
            }
            if (ThirdNumber != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(ThirdNumber);
            }
            if (FourthNumber != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(FourthNumber);
            }
            if (FifthNumber != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(FifthNumber);
            }
            if (SixthNumber != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(SixthNumber);
            }
            if (SeventhNumber != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(SeventhNumber);
            }
            if (EighthNumber != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(EighthNumber);
            }
            if (FirstLargeNumber != 0L)
            {
                size += 1 + CodedOutputStream.ComputeInt64Size(FirstLargeNumber);
            }
            if (SecondLargeNumber != 0L)
            {
                size += 1 + CodedOutputStream.ComputeInt64Size(SecondLargeNumber);
            }
            if (Label.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Label);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(ConfigRecord other)
        {
            if (other == null)
            {
                return;
            }
            if (other.FirstNumber != 0)
            {
                FirstNumber = other.FirstNumber;
            }
            if (other.SecondNumber != 0)
            {
                SecondNumber = other.SecondNumber;
            }
            if (other.ThirdNumber != 0)
            {
                ThirdNumber = other.ThirdNumber;
            }
            if (other.FourthNumber != 0)
            {
                FourthNumber = other.FourthNumber;
            }
            if (other.FifthNumber != 0)
            {
                FifthNumber = other.FifthNumber;
            }
            if (other.SixthNumber != 0)
            {
                SixthNumber = other.SixthNumber;
            }
            if (other.SeventhNumber != 0)
            {
                SeventhNumber = other.SeventhNumber;
            }
            if (other.EighthNumber != 0)
            {
                EighthNumber = other.EighthNumber;
            }
            if (other.FirstLargeNumber != 0L)
            {
                FirstLargeNumber = other.FirstLargeNumber;
            }
            if (other.SecondLargeNumber != 0L)
            {
                SecondLargeNumber = other.SecondLargeNumber;
            }
            if (other.Label.Length != 0)
            {
                Label = other.Label;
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
                        FirstNumber = input.ReadInt32();
                        break;
                    case 16:
                        SecondNumber = input.ReadInt32();
                        break;
                    case 24:
                        ThirdNumber = input.ReadInt32();
                        break;
                    case 32:
                        FourthNumber = input.ReadInt32();
                        break;
                    case 40:
                        FifthNumber = input.ReadInt32();
                        break;
                    case 48:
                        SixthNumber = input.ReadInt32();
                        break;
                    case 56:
                        SeventhNumber = input.ReadInt32();
                        break;
                    case 64:
                        EighthNumber = input.ReadInt32();
                        break;
                    case 72:
                        FirstLargeNumber = input.ReadInt64();
                        break;
                    case 80:
                        SecondLargeNumber = input.ReadInt64();
                        break;
                    case 90:
                        Label = input.ReadString();
                        break;
                }
            }
        }
    }
}
