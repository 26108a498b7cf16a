using Google.Protobuf;
using Google.Protobuf.Collections;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace Messages
{
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class Record2 : IMessage<Record2>, IMessage, IEquatable<Record2>, IDeepCloneable<Record2>, IBufferMessage
    {
        private static readonly MessageParser<Record2> _parser = new MessageParser<Record2>(() => new Record2());

        private UnknownFieldSet _unknownFields;
        private string alias_ = "";
        private string email_ = "";
        private string location_ = "";
        private string website_ = "";
        private string biography_ = "";
        private int timestamp_;
        private LanguageIdentifier kind_;
        private string token_ = "";
        private bool visible_;
        private bool enabled_;
        private DiscoverySource2 mode_;
        private string summary_ = "";
        private float weight_;
        private int width_;
        private int priority_;
        private int rank_;
        private int offset_;
        private int depth_;
        private int count_;
        private long modified_;
        private bool published_;
        private int version_;
        private long created_;
        private int generation_;
        private bool flagged_;
        private bool active_;
        private long checksum_;
        private int height_;
        private int scale_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageParser<Record2> Parser => _parser;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor IMessage.Descriptor =>
            throw new NotSupportedException("descriptors stripped");

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Record2()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Record2(Record2 other) : this()
        {
            alias_ = other.alias_;
            email_ = other.email_;
            location_ = other.location_;
            website_ = other.website_;
            biography_ = other.biography_;
            timestamp_ = other.timestamp_;
            kind_ = other.kind_;
            token_ = other.token_;
            visible_ = other.visible_;
            enabled_ = other.enabled_;
            mode_ = other.mode_;
            summary_ = other.summary_;
            weight_ = other.weight_;
            width_ = other.width_;
            priority_ = other.priority_;
            rank_ = other.rank_;
            offset_ = other.offset_;
            depth_ = other.depth_;
            count_ = other.count_;
            modified_ = other.modified_;
            published_ = other.published_;
            version_ = other.version_;
            created_ = other.created_;
            generation_ = other.generation_;
            flagged_ = other.flagged_;
            active_ = other.active_;
            checksum_ = other.checksum_;
            height_ = other.height_;
            scale_ = other.scale_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Record2 Clone()
        {
            return new Record2(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string Alias
        {
            get { return alias_; }
            set { alias_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string Email
        {
            get { return email_; }
            set { email_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string Location
        {
            get { return location_; }
            set { location_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string Website
        {
            get { return website_; }
            set { website_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string Biography
        {
            get { return biography_; }
            set { biography_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int Timestamp
        {
            get { return timestamp_; }
            set { timestamp_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public LanguageIdentifier Kind
        {
            get { return kind_; }
            set { kind_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string Token
        {
            get { return token_; }
            set { token_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Visible
        {
            get { return visible_; }
            set { visible_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Enabled
        {
            get { return enabled_; }
            set { enabled_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public DiscoverySource2 Mode
        {
            get { return mode_; }
            set { mode_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string Summary
        {
            get { return summary_; }
            set { summary_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public float Weight
        {
            get { return weight_; }
            set { weight_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int Width
        {
            get { return width_; }
            set { width_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int Priority
        {
            get { return priority_; }
            set { priority_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int Rank
        {
            get { return rank_; }
            set { rank_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int Offset
        {
            get { return offset_; }
            set { offset_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int Depth
        {
            get { return depth_; }
            set { depth_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int Count
        {
            get { return count_; }
            set { count_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public long Modified
        {
            get { return modified_; }
            set { modified_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Published
        {
            get { return published_; }
            set { published_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int Version
        {
            get { return version_; }
            set { version_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public long Created
        {
            get { return created_; }
            set { created_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int Generation
        {
            get { return generation_; }
            set { generation_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Flagged
        {
            get { return flagged_; }
            set { flagged_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Active
        {
            get { return active_; }
            set { active_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public long Checksum
        {
            get { return checksum_; }
            set { checksum_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int Height
        {
            get { return height_; }
            set { height_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int Scale
        {
            get { return scale_; }
            set { scale_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as Record2);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(Record2 other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(other, this)) return true;
            if (Alias != other.Alias) return false;
            if (Email != other.Email) return false;
            if (Location != other.Location) return false;
            if (Website != other.Website) return false;
            if (Biography != other.Biography) return false;
            if (Timestamp != other.Timestamp) return false;
            if (Kind != other.Kind) return false;
            if (Token != other.Token) return false;
            if (Visible != other.Visible) return false;
            if (Enabled != other.Enabled) return false;
            if (Mode != other.Mode) return false;
            if (Summary != other.Summary) return false;
            if (!ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Weight, other.Weight)) return false;
            if (Width != other.Width) return false;
            if (Priority != other.Priority) return false;
            if (Rank != other.Rank) return false;
            if (Offset != other.Offset) return false;
            if (Depth != other.Depth) return false;
            if (Count != other.Count) return false;
            if (Modified != other.Modified) return false;
            if (Published != other.Published) return false;
            if (Version != other.Version) return false;
            if (Created != other.Created) return false;
            if (Generation != other.Generation) return false;
            if (Flagged != other.Flagged) return false;
            if (Active != other.Active) return false;
            if (Checksum != other.Checksum) return false;
            if (Height != other.Height) return false;
            if (Scale != other.Scale) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (Alias.Length != 0) hash ^= Alias.GetHashCode();
            if (Email.Length != 0) hash ^= Email.GetHashCode();
            if (Location.Length != 0) hash ^= Location.GetHashCode();
            if (Website.Length != 0) hash ^= Website.GetHashCode();
            if (Biography.Length != 0) hash ^= Biography.GetHashCode();
            if (Timestamp != 0) hash ^= Timestamp.GetHashCode();
            if (Kind != 0) hash ^= Kind.GetHashCode();
            if (Token.Length != 0) hash ^= Token.GetHashCode();
            if (Visible != false) hash ^= Visible.GetHashCode();
            if (Enabled != false) hash ^= Enabled.GetHashCode();
            if (Mode != 0) hash ^= Mode.GetHashCode();
            if (Summary.Length != 0) hash ^= Summary.GetHashCode();
            if (Weight != 0F) hash ^= ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Weight);
            if (Width != 0) hash ^= Width.GetHashCode();
            if (Priority != 0) hash ^= Priority.GetHashCode();
            if (Rank != 0) hash ^= Rank.GetHashCode();
            if (Offset != 0) hash ^= Offset.GetHashCode();
            if (Depth != 0) hash ^= Depth.GetHashCode();
            if (Count != 0) hash ^= Count.GetHashCode();
            if (Modified != 0L) hash ^= Modified.GetHashCode();
            if (Published != false) hash ^= Published.GetHashCode();
            if (Version != 0) hash ^= Version.GetHashCode();
            if (Created != 0L) hash ^= Created.GetHashCode();
            if (Generation != 0) hash ^= Generation.GetHashCode();
            if (Flagged != false) hash ^= Flagged.GetHashCode();
            if (Active != false) hash ^= Active.GetHashCode();
            if (Checksum != 0L) hash ^= Checksum.GetHashCode();
            if (Height != 0) hash ^= Height.GetHashCode();
            if (Scale != 0) hash ^= Scale.GetHashCode();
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
            if (Alias.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(Alias);
            }
            if (Email.Length != 0)
            {
                output.WriteRawTag(18);
                output.WriteString(Email);
            }
            if (Location.Length != 0)
            {
                output.WriteRawTag(26);
                output.WriteString(Location);
            }
            if (Website.Length != 0)
            {
                output.WriteRawTag(34);
                output.WriteString(Website);
            }
            if (Biography.Length != 0)
            {
                output.WriteRawTag(42);
                output.WriteString(Biography);
            }
            if (Timestamp != 0)
            {
                output.WriteRawTag(48);
                output.WriteInt32(Timestamp);
            }
            if (Kind != 0)
            {
                output.WriteRawTag(56);
                output.WriteEnum((int)Kind);
            }
            if (Token.Length != 0)
            {
                output.WriteRawTag(66);
                output.WriteString(Token);
            }
            if (Visible != false)
            {
                output.WriteRawTag(72);
                output.WriteBool(Visible);
            }
            if (Enabled != false)
            {
                output.WriteRawTag(80);
                output.WriteBool(Enabled);
            }
            if (Mode != 0)
            {
                output.WriteRawTag(88);
                output.WriteEnum((int)Mode);
            }
            if (Summary.Length != 0)
            {
                output.WriteRawTag(98);
                output.WriteString(Summary);
            }
            if (Weight != 0F)
            {
                output.WriteRawTag(109);
                output.WriteFloat(Weight);
            }
            if (Width != 0)
            {
                output.WriteRawTag(112);
                output.WriteInt32(Width);
            }
            if (Priority != 0)
            {
                output.WriteRawTag(120);
                output.WriteInt32(Priority);
            }
            if (Rank != 0)
            {
                output.WriteRawTag(128, 1);
                output.WriteInt32(Rank);
            }
            if (Offset != 0)
            {
                output.WriteRawTag(136, 1);
                output.WriteInt32(Offset);
            }
            if (Depth != 0)
            {
                output.WriteRawTag(144, 1);
                output.WriteInt32(Depth);
            }
            if (Count != 0)
            {
                output.WriteRawTag(152, 1);
                output.WriteInt32(Count);
            }
            if (Modified != 0L)
            {
                output.WriteRawTag(160, 1);
                output.WriteInt64(Modified);
            }
            if (Published != false)
            {
                output.WriteRawTag(168, 1);
                output.WriteBool(Published);
            }
            if (Version != 0)
            {
                output.WriteRawTag(176, 1);
                output.WriteInt32(Version);
            }
            if (Created != 0L)
            {
                output.WriteRawTag(184, 1);
                output.WriteInt64(Created);
            }
            if (Generation != 0)
            {
                output.WriteRawTag(192, 1);
                output.WriteInt32(Generation);
            }
            if (Flagged != false)
            {
                output.WriteRawTag(200, 1);
                output.WriteBool(Flagged);
            }
            if (Active != false)
            {
                output.WriteRawTag(208, 1);
                output.WriteBool(Active);
            }
            if (Checksum != 0L)
            {
                output.WriteRawTag(216, 1);
                output.WriteInt64(Checksum);
            }
            if (Height != 0)
            {
                output.WriteRawTag(224, 1);
                output.WriteInt32(Height);
            }
            if (Scale != 0)
            {
                output.WriteRawTag(232, 1);
                output.WriteInt32(Scale);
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
            if (Alias.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Alias);
            }
            if (Email.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Email);
            }
            if (Location.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Location);
            }
            if (Website.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Website);
            }
            if (Biography.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Biography);
            }
            if (Timestamp != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(Timestamp);
            }
            if (Kind != 0)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)Kind);
            }
            if (Token.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Token);
            }
            if (Visible != false)
            {
                size += 1 + 1;
            }
            if (Enabled != false)
            {
                size += 1 + 1;
            }
            if (Mode != 0)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)Mode);
            }
            if (Summary.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Summary);
            }
            if (Weight != 0F)
            {
                size += 1 + 4;
            }
            if (Width != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(Width);
            }
            if (Priority != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(Priority);
            }
            if (Rank != 0)
            {
                size += 2 + CodedOutputStream.ComputeInt32Size(Rank);
            }
            if (Offset != 0)
            {
                size += 2 + CodedOutputStream.ComputeInt32Size(Offset);
            }
            if (Depth != 0)
            {
                size += 2 + CodedOutputStream.ComputeInt32Size(Depth);
            }
            if (Count != 0)
            {
                size += 2 + CodedOutputStream.ComputeInt32Size(Count);
            }
            if (Modified != 0L)
            {
                size += 2 + CodedOutputStream.ComputeInt64Size(Modified);
            }
            if (Published != false)
            {
                size += 2 + 1;
            }
            if (Version != 0)
            {
                size += 2 + CodedOutputStream.ComputeInt32Size(Version);
            }
            if (Created != 0L)
            {
                size += 2 + CodedOutputStream.ComputeInt64Size(Created);
            }
            if (Generation != 0)
            {
                size += 2 + CodedOutputStream.ComputeInt32Size(Generation);
            }
            if (Flagged != false)
            {
                size += 2 + 1;
            }
            if (Active != false)
            {
                size += 2 + 1;
            }
            if (Checksum != 0L)
            {
                size += 2 + CodedOutputStream.ComputeInt64Size(Checksum);
            }
            if (Height != 0)
            {
                size += 2 + CodedOutputStream.ComputeInt32Size(Height);
            }
            if (Scale != 0)
            {
                size += 2 + CodedOutputStream.ComputeInt32Size(Scale);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(Record2 other)
        {
            if (other == null)
            {
                return;
            }
            if (other.Alias.Length != 0)
            {
                Alias = other.Alias;
            }
            if (other.Email.Length != 0)
            {
                Email = other.Email;
            }
            if (other.Location.Length != 0)
            {
                Location = other.Location;
            }
            if (other.Website.Length != 0)
            {
                Website = other.Website;
            }
            if (other.Biography.Length != 0)
            {
                Biography = other.Biography;
            }
            if (other.Timestamp != 0)
            {
                Timestamp = other.Timestamp;
            }
            if (other.Kind != 0)
            {
                Kind = other.Kind;
            }
            if (other.Token.Length != 0)
            {
                Token = other.Token;
            }
            if (other.Visible != false)
            {
                Visible = other.Visible;
            }
            if (other.Enabled != false)
            {
                Enabled = other.Enabled;
            }
            if (other.Mode != 0)
            {
                Mode = other.Mode;
            }
            if (other.Summary.Length != 0)
            {
                Summary = other.Summary;
            }
            if (other.Weight != 0F)
            {
                Weight = other.Weight;
            }
            if (other.Width != 0)
            {
                Width = other.Width;
            }
            if (other.Priority != 0)
            {
                Priority = other.Priority;
            }
            if (other.Rank != 0)
            {
                Rank = other.Rank;
            }
            if (other.Offset != 0)
            {
                Offset = other.Offset;
            }
            if (other.Depth != 0)
            {
                Depth = other.Depth;
            }
            if (other.Count != 0)
            {
                Count = other.Count;
            }
            if (other.Modified != 0L)
            {
                Modified = other.Modified;
            }
            if (other.Published != false)
            {
                Published = other.Published;
            }
            if (other.Version != 0)
            {
                Version = other.Version;
            }
            if (other.Created != 0L)
            {
                Created = other.Created;
            }
            if (other.Generation != 0)
            {
                Generation = other.Generation;
            }
            if (other.Flagged != false)
            {
                Flagged = other.Flagged;
            }
            if (other.Active != false)
            {
                Active = other.Active;
            }
            if (other.Checksum != 0L)
            {
                Checksum = other.Checksum;
            }
            if (other.Height != 0)
            {
                Height = other.Height;
            }
            if (other.Scale != 0)
            {
                Scale = other.Scale;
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
                        Alias = input.ReadString();
                        break;
                    case 18:
                        Email = input.ReadString();
                        break;
                    case 26:
                        Location = input.ReadString();
                        break;
                    case 34:
                        Website = input.ReadString();
                        break;
                    case 42:
                        Biography = input.ReadString();
                        break;
                    case 48:
                        Timestamp = input.ReadInt32();
                        break;
                    case 56:
                        Kind = (LanguageIdentifier)input.ReadEnum();
                        break;
                    case 66:
                        Token = input.ReadString();
                        break;
                    case 72:
                        Visible = input.ReadBool();
                        break;
                    case 80:
                        Enabled = input.ReadBool();
                        break;
                    case 88:
                        Mode = (DiscoverySource2)input.ReadEnum();
                        break;
                    case 98:
                        Summary = input.ReadString();
                        break;
                    case 109:
                        Weight = input.ReadFloat();
                        break;
                    case 112:
                        Width = input.ReadInt32();
                        break;
                    case 120:
                        Priority = input.ReadInt32();
                        break;
                    case 128:
                        Rank = input.ReadInt32();
                        break;
                    case 136:
                        Offset = input.ReadInt32();
                        break;
                    case 144:
                        Depth = input.ReadInt32();
                        break;
                    case 152:
                        Count = input.ReadInt32();
                        break;
                    case 160:
                        Modified = input.ReadInt64();
                        break;
                    case 168:
                        Published = input.ReadBool();
                        break;
                    case 176:
                        Version = input.ReadInt32();
                        break;
                    case 184:
                        Created = input.ReadInt64();
                        break;
                    case 192:
                        Generation = input.ReadInt32();
                        break;
                    case 200:
                        Flagged = input.ReadBool();
                        break;
                    case 208:
                        Active = input.ReadBool();
                        break;
                    case 216:
                        Checksum = input.ReadInt64();
                        break;
                    case 224:
                        Height = input.ReadInt32();
                        break;
                    case 232:
                        Scale = input.ReadInt32();
                        break;
                }
            }
        }
    }
}
