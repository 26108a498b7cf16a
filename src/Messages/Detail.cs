using Google.Protobuf;
using Google.Protobuf.Collections;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace Messages
{
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class Detail : IMessage<Detail>, IMessage, IEquatable<Detail>, IDeepCloneable<Detail>, IBufferMessage
    {
        private static readonly MessageParser<Detail> _parser = new MessageParser<Detail>(() => new Detail());

        private UnknownFieldSet _unknownFields;
        private string title_ = "";
        private string code_ = "";
        private string summary_ = "";
        private int expiresTicks_;
        private int viewCount_;
        private int likeCount_;
        private int shareCount_;
        private bool isVerified_;
        private bool isActive_;
        private double score_;
        private long createdTicks_;
        private long updatedTicks_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageParser<Detail> Parser => _parser;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor IMessage.Descriptor =>
            throw new NotSupportedException("descriptors stripped");

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Detail()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Detail(Detail other) : this()
        {
            title_ = other.title_;
            code_ = other.code_;
            summary_ = other.summary_;
            expiresTicks_ = other.expiresTicks_;
            viewCount_ = other.viewCount_;
            likeCount_ = other.likeCount_;
            shareCount_ = other.shareCount_;
            isVerified_ = other.isVerified_;
            isActive_ = other.isActive_;
            score_ = other.score_;
            createdTicks_ = other.createdTicks_;
            updatedTicks_ = other.updatedTicks_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Detail Clone()
        {
            return new Detail(this);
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
        public string Code
        {
            get { return code_; }
            set { code_ = ProtoPreconditions.CheckNotNull(value, "value"); }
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
        public int ExpiresTicks
        {
            get { return expiresTicks_; }
            set { expiresTicks_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int ViewCount
        {
            get { return viewCount_; }
            set { viewCount_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int LikeCount
        {
            get { return likeCount_; }
            set { likeCount_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int ShareCount
        {
            get { return shareCount_; }
            set { shareCount_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool IsVerified
        {
            get { return isVerified_; }
            set { isVerified_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool IsActive
        {
            get { return isActive_; }
            set { isActive_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public double Score
        {
            get { return score_; }
            set { score_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public long CreatedTicks
        {
            get { return createdTicks_; }
            set { createdTicks_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public long UpdatedTicks
        {
            get { return updatedTicks_; }
            set { updatedTicks_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as Detail);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(Detail other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(other, this)) return true;
            if (Title != other.Title) return false;
            if (Code != other.Code) return false;
            if (Summary != other.Summary) return false;
            if (ExpiresTicks != other.ExpiresTicks) return false;
            if (ViewCount != other.ViewCount) return false;
            if (LikeCount != other.LikeCount) return false;
            if (ShareCount != other.ShareCount) return false;
            if (IsVerified != other.IsVerified) return false;
            if (IsActive != other.IsActive) return false;
            if (!ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Score, other.Score)) return false;
            if (CreatedTicks != other.CreatedTicks) return false;
            if (UpdatedTicks != other.UpdatedTicks) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (Title.Length != 0) hash ^= Title.GetHashCode();
            if (Code.Length != 0) hash ^= Code.GetHashCode();
            if (Summary.Length != 0) hash ^= Summary.GetHashCode();
            if (ExpiresTicks != 0) hash ^= ExpiresTicks.GetHashCode();
            if (ViewCount != 0) hash ^= ViewCount.GetHashCode();
            if (LikeCount != 0) hash ^= LikeCount.GetHashCode();
            if (ShareCount != 0) hash ^= ShareCount.GetHashCode();
            if (IsVerified != false) hash ^= IsVerified.GetHashCode();
            if (IsActive != false) hash ^= IsActive.GetHashCode();
            if (Score != 0D) hash ^= ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Score);
            if (CreatedTicks != 0L) hash ^= CreatedTicks.GetHashCode();
            if (UpdatedTicks != 0L) hash ^= UpdatedTicks.GetHashCode();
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
            if (Code.Length != 0)
            {
                output.WriteRawTag(18);
                output.WriteString(Code);
            }
            if (Summary.Length != 0)
            {
                output.WriteRawTag(26);
                output.WriteString(Summary);
            }
            if (ExpiresTicks != 0)
            {
                output.WriteRawTag(32);
                output.WriteInt32(ExpiresTicks);
            }
            if (ViewCount != 0)
            {
                output.WriteRawTag(40);
                output.WriteInt32(ViewCount);
            }
            if (LikeCount != 0)
            {
                output.WriteRawTag(48);
                output.WriteInt32(LikeCount);
            }
            if (ShareCount != 0)
            {
                output.WriteRawTag(56);
                output.WriteInt32(ShareCount);
            }
            if (IsVerified != false)
            {
                output.WriteRawTag(64);
                output.WriteBool(IsVerified);
            }
            if (IsActive != false)
            {
                output.WriteRawTag(72);
                output.WriteBool(IsActive);
            }
            if (Score != 0D)
            {
                output.WriteRawTag(81);
                output.WriteDouble(Score);
            }
            if (CreatedTicks != 0L)
            {
                output.WriteRawTag(88);
                output.WriteInt64(CreatedTicks);
            }
            if (UpdatedTicks != 0L)
            {
                output.WriteRawTag(96);
                output.WriteInt64(UpdatedTicks);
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
            if (Code.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Code);
            }
            if (Summary.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Summary);
            }
            if (ExpiresTicks != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(ExpiresTicks);
            }
            if (ViewCount != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(ViewCount);
            }
            if (LikeCount != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(LikeCount);
            }
            if (ShareCount != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(ShareCount);
            }
            if (IsVerified != false)
            {
                size += 1 + 1;
            }
            if (IsActive != false)
            {
                size += 1 + 1;
            }
            if (Score != 0D)
            {
                size += 1 + 8;
            }
            if (CreatedTicks != 0L)
            {
                size += 1 + CodedOutputStream.ComputeInt64Size(CreatedTicks);
            }
            if (UpdatedTicks != 0L)
            {
                size += 1 + CodedOutputStream.ComputeInt64Size(UpdatedTicks);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(Detail other)
        {
            if (other == null)
            {
                return;
            }
            if (other.Title.Length != 0)
            {
                Title = other.Title;
            }
            if (other.Code.Length != 0)
            {
                Code = other.Code;
            }
            if (other.Summary.Length != 0)
            {
                Summary = other.Summary;
            }
            if (other.ExpiresTicks != 0)
            {
                ExpiresTicks = other.ExpiresTicks;
            }
            if (other.ViewCount != 0)
            {
                ViewCount = other.ViewCount;
            }
            if (other.LikeCount != 0)
            {
                LikeCount = other.LikeCount;
            }
            if (other.ShareCount != 0)
            {
                ShareCount = other.ShareCount;
            }
            if (other.IsVerified != false)
            {
                IsVerified = other.IsVerified;
            }
            if (other.IsActive != false)
            {
                IsActive = other.IsActive;
            }
            if (other.Score != 0D)
            {
                Score = other.Score;
            }
            if (other.CreatedTicks != 0L)
            {
                CreatedTicks = other.CreatedTicks;
            }
            if (other.UpdatedTicks != 0L)
            {
                UpdatedTicks = other.UpdatedTicks;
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
                        Code = input.ReadString();
                        break;
                    case 26:
                        Summary = input.ReadString();
                        break;
                    case 32:
                        ExpiresTicks = input.ReadInt32();
                        break;
                    case 40:
                        ViewCount = input.ReadInt32();
                        break;
                    case 48:
                        LikeCount = input.ReadInt32();
                        break;
                    case 56:
                        ShareCount = input.ReadInt32();
                        break;
                    case 64:
                        IsVerified = input.ReadBool();
                        break;
                    case 72:
                        IsActive = input.ReadBool();
                        break;
                    case 81:
                        Score = input.ReadDouble();
                        break;
                    case 88:
                        CreatedTicks = input.ReadInt64();
                        break;
                    case 96:
                        UpdatedTicks = input.ReadInt64();
                        break;
                }
            }
        }
    }
}
