using Google.Protobuf;
using Google.Protobuf.Collections;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace Messages
{
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class DeviceRecord : IMessage<DeviceRecord>, IMessage, IEquatable<DeviceRecord>, IDeepCloneable<DeviceRecord>, IBufferMessage
    {
        private static readonly MessageParser<DeviceRecord> _parser = new MessageParser<DeviceRecord>(() => new DeviceRecord());

        private UnknownFieldSet _unknownFields;
        private string id_ = "";
        private string comment_ = "";
        private LanguageIdentifier severity_;
        private LanguageIdentifier status_;
        private string host_ = "";
        private string region_ = "";
        private string version_ = "";
        private string label_ = "";
        private string owner_ = "";
        private long timestamp_;
        private string address_ = "";
        private bool isEnabled_;
        private bool isLocal_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageParser<DeviceRecord> Parser => _parser;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor IMessage.Descriptor =>
            throw new NotSupportedException("descriptors stripped");

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public DeviceRecord()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public DeviceRecord(DeviceRecord other) : this()
        {
            id_ = other.id_;
            comment_ = other.comment_;
            severity_ = other.severity_;
            status_ = other.status_;
            host_ = other.host_;
            region_ = other.region_;
            version_ = other.version_;
            label_ = other.label_;
            owner_ = other.owner_;
            timestamp_ = other.timestamp_;
            address_ = other.address_;
            isEnabled_ = other.isEnabled_;
            isLocal_ = other.isLocal_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public DeviceRecord Clone()
        {
            return new DeviceRecord(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string Id
        {
            get { return id_; }
            set { id_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string Comment
        {
            get { return comment_; }
            set { comment_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public LanguageIdentifier Severity
        {
            get { return severity_; }
            set { severity_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public LanguageIdentifier Status
        {
            get { return status_; }
            set { status_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string Host
        {
            get { return host_; }
            set { host_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string Region
        {
            get { return region_; }
            set { region_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string Version
        {
            get { return version_; }
            set { version_ = ProtoPreconditions.CheckNotNull(value, "value"); }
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
        public string Owner
        {
            get { return owner_; }
            set { owner_ = ProtoPreconditions.CheckNotNull(value, "value"); }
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
        public string Address
        {
            get { return address_; }
            set { address_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool IsEnabled
        {
            get { return isEnabled_; }
            set { isEnabled_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool IsLocal
        {
            get { return isLocal_; }
            set { isLocal_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as DeviceRecord);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(DeviceRecord other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(other, this)) return true;
            if (Id != other.Id) return false;
            if (Comment != other.Comment) return false;
            if (Severity != other.Severity) return false;
            if (Status != other.Status) return false;
            if (Host != other.Host) return false;
            if (Region != other.Region) return false;
            if (Version != other.Version) return false;
            if (Label != other.Label) return false;
            if (Owner != other.Owner) return false;
            if (Timestamp != other.Timestamp) return false;
            if (Address != other.Address) return false;
            if (IsEnabled != other.IsEnabled) return false;
            if (IsLocal != other.IsLocal) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (Id.Length != 0) hash ^= Id.GetHashCode();
            if (Comment.Length != 0) hash ^= Comment.GetHashCode();
            if (Severity != 0) hash ^= Severity.GetHashCode();
            if (Status != 0) hash ^= Status.GetHashCode();
            if (Host.Length != 0) hash ^= Host.GetHashCode();
            if (Region.Length != 0) hash ^= Region.GetHashCode();
            if (Version.Length != 0) hash ^= Version.GetHashCode();
            if (Label.Length != 0) hash ^= Label.GetHashCode();
            if (Owner.Length != 0) hash ^= Owner.GetHashCode();
            if (Timestamp != 0L) hash ^= Timestamp.GetHashCode();
            if (Address.Length != 0) hash ^= Address.GetHashCode();
            if (IsEnabled != false) hash ^= IsEnabled.GetHashCode();
            if (IsLocal != false) hash ^= IsLocal.GetHashCode();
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
            if (Id.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(Id);
            }
            if (Comment.Length != 0)
            {
                output.WriteRawTag(18);
                output.WriteString(Comment);
            }
            if (Severity != 0)
            {
                output.WriteRawTag(24);
                output.WriteEnum((int)Severity);
            }
            if (Status != 0)
            {
                output.WriteRawTag(32);
                output.WriteEnum((int)Status);
            }
            if (Host.Length != 0)
            {
                output.WriteRawTag(42);
                output.WriteString(Host);
            }
            if (Region.Length != 0)
            {
                output.WriteRawTag(50);
                output.WriteString(Region);
            }
            if (Version.Length != 0)
            {
                output.WriteRawTag(58);
                output.WriteString(Version);
            }
            if (Label.Length != 0)
            {
                output.WriteRawTag(66);
                output.WriteString(Label);
            }
            if (Owner.Length != 0)
            {
                output.WriteRawTag(74);
                output.WriteString(Owner);
            }
            if (Timestamp != 0L)
            {
                output.WriteRawTag(80);
                output.WriteInt64(Timestamp);
            }
            if (Address.Length != 0)
            {
                output.WriteRawTag(90);
                output.WriteString(Address);
            }
            if (IsEnabled != false)
            {
                output.WriteRawTag(96);
                output.WriteBool(IsEnabled);
            }
            if (IsLocal != false)
            {
                output.WriteRawTag(104);
                output.WriteBool(IsLocal);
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
            if (Id.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Id);
            }
            if (Comment.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Comment);
            }
            if (Severity != 0)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)Severity);
            }
            if (Status != 0)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)Status);
            }
            if (Host.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Host);
            }
            if (Region.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Region);
            }
            if (Version.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Version);
            }
            if (Label.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Label);
            }
            if (Owner.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Owner);
            }
            if (Timestamp != 0L)
            {
                size += 1 + CodedOutputStream.ComputeInt64Size(Timestamp);
            }
            if (Address.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Address);
            }
            if (IsEnabled != false)
            {
                size += 1 + 1;
            }
            if (IsLocal != false)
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
        public void MergeFrom(DeviceRecord other)
        {
            if (other == null)
            {
                return;
            }
            if (other.Id.Length != 0)
            {
                Id = other.Id;
            }
            if (other.Comment.Length != 0)
            {
                Comment = other.Comment;
            }
            if (other.Severity != 0)
            {
                Severity = other.Severity;
            }
            if (other.Status != 0)
            {
                Status = other.Status;
            }
            if (other.Host.Length != 0)
            {
                Host = other.Host;
            }
            if (other.Region.Length != 0)
            {
                Region = other.Region;
            }
            if (other.Version.Length != 0)
            {
                Version = other.Version;
            }
            if (other.Label.Length != 0)
            {
                Label = other.Label;
            }
            if (other.Owner.Length != 0)
            {
                Owner = other.Owner;
            }
            if (other.Timestamp != 0L)
            {
                Timestamp = other.Timestamp;
            }
            if (other.Address.Length != 0)
            {
                Address = other.Address;
            }
            if (other.IsEnabled != false)
            {
                IsEnabled = other.IsEnabled;
            }
            if (other.IsLocal != false)
            {
                IsLocal = other.IsLocal;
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
                        Id = input.ReadString();
                        break;
                    case 18:
                        Comment = input.ReadString();
                        break;
                    case 24:
                        Severity = (LanguageIdentifier)input.ReadEnum();
                        break;
                    case 32:
                        Status = (LanguageIdentifier)input.ReadEnum();
                        break;
                    case 42:
                        Host = input.ReadString();
                        break;
                    case 50:
                        Region = input.ReadString();
                        break;
                    case 58:
                        Version = input.ReadString();
                        break;
                    case 66:
                        Label = input.ReadString();
                        break;
                    case 74:
                        Owner = input.ReadString();
                        break;
                    case 80:
                        Timestamp = input.ReadInt64();
                        break;
                    case 90:
                        Address = input.ReadString();
                        break;
                    case 96:
                        IsEnabled = input.ReadBool();
                        break;
                    case 104:
                        IsLocal = input.ReadBool();
                        break;
                }
            }
        }
    }
}
