using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace Messages
{
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class Envelope2 : IMessage<Envelope2>, IMessage, IEquatable<Envelope2>, IDeepCloneable<Envelope2>, IBufferMessage
    {
        private static readonly MessageParser<Envelope2> _parser = new MessageParser<Envelope2>(() => new Envelope2());
        private static readonly FieldCodec<global::App.Messages.ScriptIdentifier> _repeated_labels_codec =
            FieldCodec.ForEnum(42u, x => (int)x, x => (global::App.Messages.ScriptIdentifier)x);
        private static readonly FieldCodec<LanguageIdentifier> _repeated_tags_codec =
            FieldCodec.ForEnum(50u, x => (int)x, x => (LanguageIdentifier)x);
        private static readonly FieldCodec<int> _repeated_evaluationIndices_codec = FieldCodec.ForInt32(154u);

        private UnknownFieldSet _unknownFields;
        private int _hasBits0;
        private LanguageIdentifier kind_;
        private LanguageIdentifier priority_;
        private string name_ = "";
        private global::App.Messages.ScriptIdentifier status_;
        private readonly RepeatedField<global::App.Messages.ScriptIdentifier> labels_ = new RepeatedField<global::App.Messages.ScriptIdentifier>();
        private readonly RepeatedField<LanguageIdentifier> tags_ = new RepeatedField<LanguageIdentifier>();
        private string apiSource_ = "";
        private MetadataModelVariety modelVariety_;
        private string requestUuid_ = "";
        private string cacheKey_ = "";
        private string tokenosKey_ = "";
        private global::Messages.KeySource keySource_;
        private ModelSource languageDetectorSource_;
        private global::Messages.LanguageDetectorModel languageDetectorModel_;
        private global::Messages.TriggerMethod triggerMethod_;
        private int replacementDepth_;
        private global::Messages.Envelope2.Types.SegmentationMethod segmentationMethod_;
        private OCRSource ocrSource_;
        private readonly RepeatedField<int> evaluationIndices_ = new RepeatedField<int>();

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageParser<Envelope2> Parser => _parser;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor IMessage.Descriptor =>
            throw new NotSupportedException("descriptors stripped");

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Envelope2()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Envelope2(Envelope2 other) : this()
        {
            _hasBits0 = other._hasBits0;
            kind_ = other.kind_;
            priority_ = other.priority_;
            name_ = other.name_;
            status_ = other.status_;
            labels_ = other.labels_.Clone();
            tags_ = other.tags_.Clone();
            apiSource_ = other.apiSource_;
            modelVariety_ = other.modelVariety_;
            requestUuid_ = other.requestUuid_;
            cacheKey_ = other.cacheKey_;
            tokenosKey_ = other.tokenosKey_;
            keySource_ = other.keySource_;
            languageDetectorSource_ = other.languageDetectorSource_;
            languageDetectorModel_ = other.languageDetectorModel_;
            triggerMethod_ = other.triggerMethod_;
            replacementDepth_ = other.replacementDepth_;
            segmentationMethod_ = other.segmentationMethod_;
            ocrSource_ = other.ocrSource_;
            evaluationIndices_ = other.evaluationIndices_.Clone();
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Envelope2 Clone()
        {
            return new Envelope2(this);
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
        public LanguageIdentifier Priority
        {
            get { return priority_; }
            set { priority_ = value; }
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
        public global::App.Messages.ScriptIdentifier Status
        {
            get { return status_; }
            set { status_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<global::App.Messages.ScriptIdentifier> Labels
        {
            get { return labels_; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<LanguageIdentifier> Tags
        {
            get { return tags_; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string ApiSource
        {
            get { return apiSource_; }
            set { apiSource_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public MetadataModelVariety ModelVariety
        {
            get { return modelVariety_; }
            set { modelVariety_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string RequestUuid
        {
            get { return requestUuid_; }
            set { requestUuid_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string CacheKey
        {
            get { return cacheKey_; }
            set { cacheKey_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string TokenosKey
        {
            get { return tokenosKey_; }
            set { tokenosKey_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public global::Messages.KeySource KeySource
        {
            get { return keySource_; }
            set { keySource_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public ModelSource LanguageDetectorSource
        {
            get { return languageDetectorSource_; }
            set { languageDetectorSource_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public global::Messages.LanguageDetectorModel LanguageDetectorModel
        {
            get { return languageDetectorModel_; }
            set { languageDetectorModel_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public global::Messages.TriggerMethod TriggerMethod
        {
            get { return triggerMethod_; }
            set { triggerMethod_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int ReplacementDepth
        {
            get { return replacementDepth_; }
            set { replacementDepth_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public global::Messages.Envelope2.Types.SegmentationMethod SegmentationMethod
        {
            get { return segmentationMethod_; }
            set { segmentationMethod_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public OCRSource OcrSource
        {
            get { return (_hasBits0 & 1) != 0 ? ocrSource_ : 0; }
            set
            {
                _hasBits0 |= 1;
                ocrSource_ = value;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool HasOcrSource
        {
            get { return (_hasBits0 & 1) != 0; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<int> EvaluationIndices
        {
            get { return evaluationIndices_; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as Envelope2);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(Envelope2 other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(other, this)) return true;
            if (Kind != other.Kind) return false;
            if (Priority != other.Priority) return false;
            if (Name != other.Name) return false;
            if (Status != other.Status) return false;
            if (!labels_.Equals(other.labels_)) return false;
            if (!tags_.Equals(other.tags_)) return false;
            if (ApiSource != other.ApiSource) return false;
            if (ModelVariety != other.ModelVariety) return false;
            if (RequestUuid != other.RequestUuid) return false;
            if (CacheKey != other.CacheKey) return false;
            if (TokenosKey != other.TokenosKey) return false;
            if (KeySource != other.KeySource) return false;
            if (LanguageDetectorSource != other.LanguageDetectorSource) return false;
            if (LanguageDetectorModel != other.LanguageDetectorModel) return false;
            if (TriggerMethod != other.TriggerMethod) return false;
            if (ReplacementDepth != other.ReplacementDepth) return false;
            if (SegmentationMethod != other.SegmentationMethod) return false;
            if (HasOcrSource != other.HasOcrSource) return false;
            if (OcrSource != other.OcrSource) return false;
            if (!evaluationIndices_.Equals(other.evaluationIndices_)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (Kind != 0) hash ^= Kind.GetHashCode();
            if (Priority != 0) hash ^= Priority.GetHashCode();
            if (Name.Length != 0) hash ^= Name.GetHashCode();
            if (Status != 0) hash ^= Status.GetHashCode();
            hash ^= labels_.GetHashCode();
            hash ^= tags_.GetHashCode();
            if (ApiSource.Length != 0) hash ^= ApiSource.GetHashCode();
            if (ModelVariety != 0) hash ^= ModelVariety.GetHashCode();
            if (RequestUuid.Length != 0) hash ^= RequestUuid.GetHashCode();
            if (CacheKey.Length != 0) hash ^= CacheKey.GetHashCode();
            if (TokenosKey.Length != 0) hash ^= TokenosKey.GetHashCode();
            if (KeySource != 0) hash ^= KeySource.GetHashCode();
            if (LanguageDetectorSource != 0) hash ^= LanguageDetectorSource.GetHashCode();
            if (LanguageDetectorModel != 0) hash ^= LanguageDetectorModel.GetHashCode();
            if (TriggerMethod != 0) hash ^= TriggerMethod.GetHashCode();
            if (ReplacementDepth != 0) hash ^= ReplacementDepth.GetHashCode();
            if (SegmentationMethod != 0) hash ^= SegmentationMethod.GetHashCode();
            if (HasOcrSource) hash ^= OcrSource.GetHashCode();
            hash ^= evaluationIndices_.GetHashCode();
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
            if (Kind != 0)
            {
                output.WriteRawTag(8);
                output.WriteEnum((int)Kind);
            }
            if (Priority != 0)
            {
                output.WriteRawTag(16);
                output.WriteEnum((int)Priority);
            }
            if (Name.Length != 0)
            {
                output.WriteRawTag(26);
                output.WriteString(Name);
            }
            if (Status != 0)
            {
                output.WriteRawTag(32);
                output.WriteEnum((int)Status);
            }
            labels_.WriteTo(ref output, _repeated_labels_codec);
            tags_.WriteTo(ref output, _repeated_tags_codec);
            if (ApiSource.Length != 0)
            {
                output.WriteRawTag(58);
                output.WriteString(ApiSource);
            }
            if (ModelVariety != 0)
            {
                output.WriteRawTag(64);
                output.WriteEnum((int)ModelVariety);
            }
            if (RequestUuid.Length != 0)
            {
                output.WriteRawTag(74);
                output.WriteString(RequestUuid);
            }
            if (CacheKey.Length != 0)
            {
                output.WriteRawTag(82);
                output.WriteString(CacheKey);
            }
            if (TokenosKey.Length != 0)
            {
                output.WriteRawTag(90);
                output.WriteString(TokenosKey);
            }
            if (KeySource != 0)
            {
                output.WriteRawTag(96);
                output.WriteEnum((int)KeySource);
            }
            if (LanguageDetectorSource != 0)
            {
                output.WriteRawTag(104);
                output.WriteEnum((int)LanguageDetectorSource);
            }
            if (LanguageDetectorModel != 0)
            {
                output.WriteRawTag(112);
                output.WriteEnum((int)LanguageDetectorModel);
            }
            if (TriggerMethod != 0)
            {
                output.WriteRawTag(120);
                output.WriteEnum((int)TriggerMethod);
            }
            if (ReplacementDepth != 0)
            {
                output.WriteRawTag(128, 1);
                output.WriteInt32(ReplacementDepth);
            }
            if (SegmentationMethod != 0)
            {
                output.WriteRawTag(136, 1);
                output.WriteEnum((int)SegmentationMethod);
            }
            if (HasOcrSource)
            {
                output.WriteRawTag(144, 1);
                output.WriteEnum((int)OcrSource);
            }
            evaluationIndices_.WriteTo(ref output, _repeated_evaluationIndices_codec);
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
            if (Kind != 0)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)Kind);
            }
            if (Priority != 0)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)Priority);
            }
            if (Name.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Name);
            }
            if (Status != 0)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)Status);
            }
            size += labels_.CalculateSize(_repeated_labels_codec);
            size += tags_.CalculateSize(_repeated_tags_codec);
            if (ApiSource.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(ApiSource);
            }
            if (ModelVariety != 0)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)ModelVariety);
            }
            if (RequestUuid.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(RequestUuid);
            }
            if (CacheKey.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(CacheKey);
            }
            if (TokenosKey.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(TokenosKey);
            }
            if (KeySource != 0)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)KeySource);
            }
            if (LanguageDetectorSource != 0)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)LanguageDetectorSource);
            }
            if (LanguageDetectorModel != 0)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)LanguageDetectorModel);
            }
            if (TriggerMethod != 0)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)TriggerMethod);
            }
            if (ReplacementDepth != 0)
            {
                size += 2 + CodedOutputStream.ComputeInt32Size(ReplacementDepth);
            }
            if (SegmentationMethod != 0)
            {
                size += 2 + CodedOutputStream.ComputeEnumSize((int)SegmentationMethod);
            }
            if (HasOcrSource)
            {
                size += 2 + CodedOutputStream.ComputeEnumSize((int)OcrSource);
            }
            size += evaluationIndices_.CalculateSize(_repeated_evaluationIndices_codec);
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(Envelope2 other)
        {
            if (other == null)
            {
                return;
            }
            if (other.Kind != 0)
            {
                Kind = other.Kind;
            }
            if (other.Priority != 0)
            {
                Priority = other.Priority;
            }
            if (other.Name.Length != 0)
            {
                Name = other.Name;
            }
            if (other.Status != 0)
            {
                Status = other.Status;
            }
            labels_.Add(other.labels_);
            tags_.Add(other.tags_);
            if (other.ApiSource.Length != 0)
            {
                ApiSource = other.ApiSource;
            }
            if (other.ModelVariety != 0)
            {
                ModelVariety = other.ModelVariety;
            }
            if (other.RequestUuid.Length != 0)
            {
                RequestUuid = other.RequestUuid;
            }
            if (other.CacheKey.Length != 0)
            {
                CacheKey = other.CacheKey;
            }
            if (other.TokenosKey.Length != 0)
            {
                TokenosKey = other.TokenosKey;
            }
            if (other.KeySource != 0)
            {
                KeySource = other.KeySource;
            }
            if (other.LanguageDetectorSource != 0)
            {
                LanguageDetectorSource = other.LanguageDetectorSource;
            }
            if (other.LanguageDetectorModel != 0)
            {
                LanguageDetectorModel = other.LanguageDetectorModel;
            }
            if (other.TriggerMethod != 0)
            {
                TriggerMethod = other.TriggerMethod;
            }
            if (other.ReplacementDepth != 0)
            {
                ReplacementDepth = other.ReplacementDepth;
            }
            if (other.SegmentationMethod != 0)
            {
                SegmentationMethod = other.SegmentationMethod;
            }
            if (other.HasOcrSource)
            {
                OcrSource = other.OcrSource;
            }
            evaluationIndices_.Add(other.evaluationIndices_);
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
                        Kind = (LanguageIdentifier)input.ReadEnum();
                        break;
                    case 16:
                        Priority = (LanguageIdentifier)input.ReadEnum();
                        break;
                    case 26:
                        Name = input.ReadString();
                        break;
                    case 32:
                        Status = (global::App.Messages.ScriptIdentifier)input.ReadEnum();
                        break;
                    case 40:
                    case 42:
                        labels_.AddEntriesFrom(ref input, _repeated_labels_codec);
                        break;
                    case 48:
                    case 50:
                        tags_.AddEntriesFrom(ref input, _repeated_tags_codec);
                        break;
                    case 58:
                        ApiSource = input.ReadString();
                        break;
                    case 64:
                        ModelVariety = (MetadataModelVariety)input.ReadEnum();
                        break;
                    case 74:
                        RequestUuid = input.ReadString();
                        break;
                    case 82:
                        CacheKey = input.ReadString();
                        break;
                    case 90:
                        TokenosKey = input.ReadString();
                        break;
                    case 96:
                        KeySource = (global::Messages.KeySource)input.ReadEnum();
                        break;
                    case 104:
                        LanguageDetectorSource = (ModelSource)input.ReadEnum();
                        break;
                    case 112:
                        LanguageDetectorModel = (global::Messages.LanguageDetectorModel)input.ReadEnum();
                        break;
                    case 120:
                        TriggerMethod = (global::Messages.TriggerMethod)input.ReadEnum();
                        break;
                    case 128:
                        ReplacementDepth = input.ReadInt32();
                        break;
                    case 136:
                        SegmentationMethod = (global::Messages.Envelope2.Types.SegmentationMethod)input.ReadEnum();
                        break;
                    case 144:
                        OcrSource = (OCRSource)input.ReadEnum();
                        break;
                    case 152:
                    case 154:
                        evaluationIndices_.AddEntriesFrom(ref input, _repeated_evaluationIndices_codec);
                        break;
                }
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static class Types
        {
            public enum SegmentationMethod
            {
                [OriginalName("SEGMENTATION_METHOD_UNSPECIFIED")] Unspecified = 0,
                [OriginalName("LANGUAGE_FOR_INITIAL_SEGMENT")] LanguageForInitialSegment = 1,
            }
        }
    }

    public enum MetadataModelVariety
    {
        [OriginalName("METADATA_MODEL_VARIETY_UNKNOWN")] Unknown = 0,
    }

    public enum KeySource
    {
        [OriginalName("KEY_SOURCE_UNKNOWN")] Unknown = 0,
    }

    public enum ModelSource
    {
        [OriginalName("MODEL_SOURCE_UNKNOWN")] Unknown = 0,
        [OriginalName("LANNODOR_ON_DEVICE_AI")] LannodorOnDeviceAI = 1,
    }

    public enum LanguageDetectorModel
    {
        [OriginalName("LANGUAGE_DETECTOR_MODEL_UNKNOWN")] Unknown = 0,
        [OriginalName("LANGUAGE_DETECTOR_TOP_HAN")] LanguageDetectorTopHan = 1,
        [OriginalName("LANGUAGE_DETECTOR_ZH_HANT")] LanguageDetectorZhHant = 2,
    }

    public enum TriggerMethod
    {
        [OriginalName("TRIGGER_METHOD_UNKNOWN")] Unknown = 0,
    }

    public enum OCRSource
    {
        [OriginalName("OCR_SOURCE_UNKNOWN")] Unknown = 0,
    }
}
