/*
 * Defines two protobuf-style message types: KeyedValue, a label and weight pair, and Document2, a
 * larger record of strings, flags, enums and three repeated fields, one of which holds KeyedValue
 * items. Each type writes its fields to the wire in field-number order through InternalWriteTo.
 * CalculateSize must predict exactly the bytes that InternalWriteTo produces. InternalMergeFrom
 * reads tags back in any order. Scalar fields holding their default value (empty string, zero,
 * false, the Unknown enum member) are never written. Tags the code does not recognise are kept in
 * _unknownFields, so they survive a parse, merge or copy and are written back out after the known
 * fields.
 */
using System;
using System.Linq;

namespace Messages
{
    /// <summary>
    /// A message with a string Label (field 1) and a float Weight (field 2). Document2 stores a
    /// list of these in Entries and decodes them through this type's static Parser.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
    public sealed class KeyedValue : Google.Protobuf.IMessage<KeyedValue>, Google.Protobuf.IMessage, System.IEquatable<KeyedValue>,
        Google.Protobuf.IDeepCloneable<KeyedValue>, Google.Protobuf.IBufferMessage
    {
        /// <summary>
        /// Returns one shared, immutable parser. Its factory builds a fresh empty KeyedValue for
        /// each parse, so parsed instances never share state.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static Google.Protobuf.MessageParser<KeyedValue> Parser { get { return _parser; } }

        /// <summary>
        /// Code that asks this message for its descriptor through the IMessage interface gets a
        /// NotSupportedException, so any descriptor-driven inspection of this type fails at that
        /// call.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor
        {
            get { throw new System.NotSupportedException("descriptors stripped"); }
        }

        /// <summary>
        /// Created once per type. The lambda gives each parse its own new instance.
        /// </summary>
        private static readonly Google.Protobuf.MessageParser<KeyedValue> _parser = new Google.Protobuf.MessageParser<KeyedValue>(() => new KeyedValue());
        /// <summary>
        /// Stays null until an unrecognised tag is read or merged in. Each use below checks for
        /// null first, or goes through UnknownFieldSet helpers that accept null.
        /// </summary>
        private Google.Protobuf.UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public KeyedValue() {
        }

        /// <summary>
        /// Copies field by field. The strings can be shared because strings are immutable. The
        /// unknown-field set is cloned so that later merges into the copy do not change the source.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public KeyedValue(KeyedValue other) : this()
        {
            label_ = other.label_;
            weight_ = other.weight_;
            _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public KeyedValue Clone()
        {
            // Deep copy built on the copy constructor. Mutating the clone leaves this instance
            // unchanged.
            return new KeyedValue(this);
        }

        /// <summary>
        /// Starts as "" rather than null. The setter also rejects null, so Label.Length is safe to
        /// read everywhere in this class.
        /// </summary>
        private string label_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]

        public string Label
        {
            get { return label_; }
            set
            {
                // Throws ArgumentNullException on null. A label is cleared by assigning "", which
                // also stops it from being serialized.
                label_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>
        /// Defaults to 0, and 0 is the value that InternalWriteTo and CalculateSize skip.
        /// </summary>
        private float weight_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]

        public float Weight
        {
            get { return weight_; }
            set
            {
                weight_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            // Any object that is not a KeyedValue becomes null through the "as" cast and so
            // compares unequal.
            return Equals(other as KeyedValue);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(KeyedValue other)
        {
            // Null is never equal. The same reference short-circuits to true before any field is
            // compared.
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (Label != other.Label) return false;
            // Compares the raw bit patterns of the floats instead of using ==. Two NaN weights
            // with identical bits are therefore equal, while 0.0 and -0.0 are unequal.
            if (!Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Weight, other.Weight)) return false;
            // The static object.Equals treats two null sets as equal, so two messages that never
            // saw unknown fields still match.
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            // XORs in only the fields that hold non-default values, the same set the writer emits.
            // A KeyedValue with Label "", Weight 0 and no unknown fields hashes to 1.
            int hash = 1;
            if (Label.Length != 0) hash ^= Label.GetHashCode();
            if (Weight != 0F) hash ^= Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Weight);
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            // WriteRawMessage routes back into InternalWriteTo below, which does the actual
            // encoding.
            output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output)
        {
            // Tag 10 is field 1 shifted left by three, with wire type 2 (length-delimited):
            // (1<<3)|2 = 10.
            if (Label.Length != 0) {
                output.WriteRawTag(10);
                output.WriteString(Label);
            }
            // Tag 21 is (2<<3)|5, where wire type 5 is a fixed 32-bit value. A weight of -0.0
            // compares equal to 0F here, so it is skipped and reads back as 0.
            if (Weight != 0F) {
                output.WriteRawTag(21);
                output.WriteFloat(Weight);
            }
            // Unknown fields go last, after all known fields, in the order they were stored.
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            // Must add up to exactly what InternalWriteTo writes. For Label "abc" and Weight 1.5
            // the total is 1 tag + 1 length + 3 characters = 5, plus 1 tag + 4 float bytes = 5,
            // giving 10.
            int size = 0;
            if (Label.Length != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Label);
            }
            if (Weight != 0F) {
                // One byte for tag 21 plus four bytes for the fixed-width float, whatever its
                // value.
                size += 1 + 4;
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(KeyedValue other)
        {
            // Merging null is a no-op, not an error.
            if (other == null)
            {
                return;
            }
            // Only non-default values overwrite. If this.Label is "a" and other.Label is "", the
            // result stays "a", so a merge can never clear a field back to its default.
            if (other.Label.Length != 0) {
                Label = other.Label;
            }
            if (other.Weight != 0F) {
                Weight = other.Weight;
            }
            // Combines both unknown-field sets. The result can stay null when neither side has
            // any.
            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(Google.Protobuf.CodedInputStream input)
        {
            // ReadRawMessage calls InternalMergeFrom below. Fields already set on this instance
            // stay set unless the input overwrites them.
            input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input)
        {
            uint tag;
            // ReadTag returns 0 at the end of the input or of the current length limit, which ends
            // the loop normally.
            while ((tag = input.ReadTag()) != 0)
            {
            // Wire type 4 marks the end of a group. Returning here hands the end-group tag back to
            // the caller reading the enclosing group.
            if ((tag & 7) == 4)
            {
              // Abort on any end group tag.
              return;
            }
            switch(tag) {
              default:
                // Any tag not listed below, including a known field number with an unexpected wire
                // type, is copied into _unknownFields rather than dropped.
                _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              case 10: {
                // If field 1 appears more than once, each read overwrites the previous one, so the
                // last value wins.
                Label = input.ReadString();
                break;
              }
              case 21: {
                Weight = input.ReadFloat();
                break;
              }
            }
          }
        }
    }
    /// <summary>
    /// Document message with nineteen fields, numbered 1 to 19. Tags, Categories and Entries are
    /// repeated, and Entries holds KeyedValue messages. All scalar fields follow the same
    /// default-skipping rules as KeyedValue.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
    public sealed class Document2 : Google.Protobuf.IMessage<Document2>, Google.Protobuf.IMessage, System.IEquatable<Document2>,
        Google.Protobuf.IDeepCloneable<Document2>, Google.Protobuf.IBufferMessage
    {
        /// <summary>
        /// Shared parser for Document2. Each parse gets a new empty instance from the factory.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static Google.Protobuf.MessageParser<Document2> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor
        {
            // Descriptor access through IMessage throws NotSupportedException, so
            // descriptor-driven tools cannot inspect this message.
            get { throw new System.NotSupportedException("descriptors stripped"); }
        }

        private static readonly Google.Protobuf.MessageParser<Document2> _parser = new Google.Protobuf.MessageParser<Document2>(() => new Document2());
        /// <summary>
        /// Null until an unrecognised tag is read or merged in. It is written back after all known
        /// fields.
        /// </summary>
        private Google.Protobuf.UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public Document2() {
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public Document2(Document2 other) : this()
        {
            // Scalars and strings are copied directly. The three repeated fields are cloned below,
            // so adding to or removing from the copy's lists leaves the source's lists unchanged.
            kind_ = other.kind_;
            title_ = other.title_;
            subtitle_ = other.subtitle_;
            // RepeatedField.Clone returns a new list. For Entries, whose KeyedValue items are
            // deep-cloneable, the elements are cloned as well.
            tags_ = other.tags_.Clone();
            priority_ = other.priority_;
            categories_ = other.categories_.Clone();
            summary_ = other.summary_;
            archived_ = other.archived_;
            published_ = other.published_;
            locked_ = other.locked_;
            entries_ = other.entries_.Clone();
            owner_ = other.owner_;
            footer_ = other.footer_;
            count_ = other.count_;
            mode_ = other.mode_;
            isAppLanguage_ = other.isAppLanguage_;
            isSourceLanguage_ = other.isSourceLanguage_;
            isResponseLanguage_ = other.isResponseLanguage_;
            status_ = other.status_;
            _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public Document2 Clone()
        {
            return new Document2(this);
        }

        /// <summary>
        /// Defaults to LanguageIdentifier.Unknown. The writer treats this member as the default and
        /// omits it, as it does for Priority and Status.
        /// </summary>
        private global::Messages.LanguageIdentifier kind_ = global::Messages.LanguageIdentifier.Unknown;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]

        public global::Messages.LanguageIdentifier Kind
        {
            get { return kind_; }
            set
            {
                kind_ = value;
            }
        }

        private string title_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]

        public string Title
        {
            get { return title_; }
            set
            {
                title_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        private string subtitle_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]

        public string Subtitle
        {
            get { return subtitle_; }
            set
            {
                subtitle_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>
        /// Codec for field 4 strings. Tag 34 is (4&lt;&lt;3)|2, and each element is written as its
        /// own tagged, length-delimited entry.
        /// </summary>
        private static readonly Google.Protobuf.FieldCodec<string> _repeated_tags_codec
            = Google.Protobuf.FieldCodec.ForString(34);
        /// <summary>
        /// Read-only reference with no setter. Callers change Tags by adding to or removing from
        /// this list, and merging or parsing appends to it.
        /// </summary>
        private readonly Google.Protobuf.Collections.RepeatedField<string> tags_ = new Google.Protobuf.Collections.RepeatedField<string>();
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public Google.Protobuf.Collections.RepeatedField<string> Tags
        {
            get { return tags_; }
        }

        private global::Messages.LanguageIdentifier priority_ = global::Messages.LanguageIdentifier.Unknown;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]

        public global::Messages.LanguageIdentifier Priority
        {
            get { return priority_; }
            set
            {
                priority_ = value;
            }
        }

        /// <summary>
        /// Tag 50 is (6&lt;&lt;3)|2. With a length-delimited tag on an enum codec, the list is
        /// written packed: a single tag and length followed by the varint values.
        /// </summary>
        private static readonly Google.Protobuf.FieldCodec<global::App.Messages.ScriptIdentifier> _repeated_categories_codec
            = Google.Protobuf.FieldCodec.ForEnum(50, x => (int) x, x => (global::App.Messages.ScriptIdentifier) x);
        /// <summary>
        /// Holds enum values from App.Messages.ScriptIdentifier. Any int read from the wire is
        /// stored as cast, even when no member has that value.
        /// </summary>
        private readonly Google.Protobuf.Collections.RepeatedField<global::App.Messages.ScriptIdentifier> categories_ = new Google.Protobuf.Collections.RepeatedField<global::App.Messages.ScriptIdentifier>();
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public Google.Protobuf.Collections.RepeatedField<global::App.Messages.ScriptIdentifier> Categories
        {
            get { return categories_; }
        }

        private string summary_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]

        public string Summary
        {
            get { return summary_; }
            set
            {
                summary_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        private bool archived_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]

        public bool Archived
        {
            get { return archived_; }
            set
            {
                archived_ = value;
            }
        }

        private bool published_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]

        public bool Published
        {
            get { return published_; }
            set
            {
                published_ = value;
            }
        }

        private bool locked_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]

        public bool Locked
        {
            get { return locked_; }
            set
            {
                locked_ = value;
            }
        }

        /// <summary>
        /// Tag 90 is (11&lt;&lt;3)|2. Each entry is encoded as a nested message and decoded through
        /// KeyedValue.Parser.
        /// </summary>
        private static readonly Google.Protobuf.FieldCodec<global::Messages.KeyedValue> _repeated_entries_codec
            = Google.Protobuf.FieldCodec.ForMessage(90, global::Messages.KeyedValue.Parser);
        private readonly Google.Protobuf.Collections.RepeatedField<global::Messages.KeyedValue> entries_ = new Google.Protobuf.Collections.RepeatedField<global::Messages.KeyedValue>();
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public Google.Protobuf.Collections.RepeatedField<global::Messages.KeyedValue> Entries
        {
            get { return entries_; }
        }

        private string owner_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]

        public string Owner
        {
            get { return owner_; }
            set
            {
                owner_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        private string footer_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]

        public string Footer
        {
            get { return footer_; }
            set
            {
                footer_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>
        /// Plain int32. Negative values are legal, but on the wire they take the full ten-byte
        /// varint.
        /// </summary>
        private int count_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]

        public int Count
        {
            get { return count_; }
            set
            {
                count_ = value;
            }
        }

        /// <summary>
        /// Defaults to MessageKey.MessageIdentifierUnknown, which is the value the writer skips for
        /// this field.
        /// </summary>
        private global::Messages.MessageKey mode_ = global::Messages.MessageKey.MessageIdentifierUnknown;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]

        public global::Messages.MessageKey Mode
        {
            get { return mode_; }
            set
            {
                mode_ = value;
            }
        }

        private bool isAppLanguage_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]

        public bool IsAppLanguage
        {
            get { return isAppLanguage_; }
            set
            {
                isAppLanguage_ = value;
            }
        }

        private bool isSourceLanguage_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]

        public bool IsSourceLanguage
        {
            get { return isSourceLanguage_; }
            set
            {
                isSourceLanguage_ = value;
            }
        }

        private bool isResponseLanguage_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]

        public bool IsResponseLanguage
        {
            get { return isResponseLanguage_; }
            set
            {
                isResponseLanguage_ = value;
            }
        }

        private global::Messages.LanguageIdentifier status_ = global::Messages.LanguageIdentifier.Unknown;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]

        public global::Messages.LanguageIdentifier Status
        {
            get { return status_; }
            set
            {
                status_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as Document2);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(Document2 other)
        {
            // Null is never equal, and the same reference is equal at once. The remaining checks
            // stop at the first field that differs.
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (Kind != other.Kind) return false;
            if (Title != other.Title) return false;
            if (Subtitle != other.Subtitle) return false;
            // RepeatedField.Equals compares element by element in order, so the same tags in a
            // different order make the messages unequal.
            if(!tags_.Equals(other.tags_)) return false;
            if (Priority != other.Priority) return false;
            if(!categories_.Equals(other.categories_)) return false;
            if (Summary != other.Summary) return false;
            if (Archived != other.Archived) return false;
            if (Published != other.Published) return false;
            if (Locked != other.Locked) return false;
            // Compares the KeyedValue items pairwise with their own Equals, which includes their
            // bitwise float check.
            if(!entries_.Equals(other.entries_)) return false;
            if (Owner != other.Owner) return false;
            if (Footer != other.Footer) return false;
            if (Count != other.Count) return false;
            if (Mode != other.Mode) return false;
            if (IsAppLanguage != other.IsAppLanguage) return false;
            if (IsSourceLanguage != other.IsSourceLanguage) return false;
            if (IsResponseLanguage != other.IsResponseLanguage) return false;
            if (Status != other.Status) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            // Scalar fields contribute only when non-default, matching what the writer emits. The
            // repeated fields contribute their hash every time, even when empty.
            int hash = 1;
            if (Kind != global::Messages.LanguageIdentifier.Unknown) hash ^= Kind.GetHashCode();
            if (Title.Length != 0) hash ^= Title.GetHashCode();
            if (Subtitle.Length != 0) hash ^= Subtitle.GetHashCode();
            hash ^= tags_.GetHashCode();
            if (Priority != global::Messages.LanguageIdentifier.Unknown) hash ^= Priority.GetHashCode();
            hash ^= categories_.GetHashCode();
            if (Summary.Length != 0) hash ^= Summary.GetHashCode();
            if (Archived != false) hash ^= Archived.GetHashCode();
            if (Published != false) hash ^= Published.GetHashCode();
            if (Locked != false) hash ^= Locked.GetHashCode();
            hash ^= entries_.GetHashCode();
            if (Owner.Length != 0) hash ^= Owner.GetHashCode();
            if (Footer.Length != 0) hash ^= Footer.GetHashCode();
            if (Count != 0) hash ^= Count.GetHashCode();
            if (Mode != global::Messages.MessageKey.MessageIdentifierUnknown) hash ^= Mode.GetHashCode();
            if (IsAppLanguage != false) hash ^= IsAppLanguage.GetHashCode();
            if (IsSourceLanguage != false) hash ^= IsSourceLanguage.GetHashCode();
            if (IsResponseLanguage != false) hash ^= IsResponseLanguage.GetHashCode();
            if (Status != global::Messages.LanguageIdentifier.Unknown) hash ^= Status.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            // WriteRawMessage routes into InternalWriteTo below.
            output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output)
        {
            // Tag 8 is (1<<3)|0, a varint. The enum is written as its int value.
            if (Kind != global::Messages.LanguageIdentifier.Unknown) {
                output.WriteRawTag(8);
                output.WriteEnum((int) Kind);
            }
            if (Title.Length != 0) {
                output.WriteRawTag(18);
                output.WriteString(Title);
            }
            if (Subtitle.Length != 0) {
                output.WriteRawTag(26);
                output.WriteString(Subtitle);
            }
            // Writes nothing for an empty list. Otherwise it writes one tag-34 entry per string.
            tags_.WriteTo(ref output, _repeated_tags_codec);
            if (Priority != global::Messages.LanguageIdentifier.Unknown) {
                output.WriteRawTag(40);
                output.WriteEnum((int) Priority);
            }
            // Packed form: nothing is written for an empty list. Otherwise one tag 50, the byte
            // length, then each enum value as a varint.
            categories_.WriteTo(ref output, _repeated_categories_codec);
            if (Summary.Length != 0) {
                output.WriteRawTag(58);
                output.WriteString(Summary);
            }
            if (Archived != false) {
                output.WriteRawTag(64);
                output.WriteBool(Archived);
            }
            if (Published != false) {
                output.WriteRawTag(72);
                output.WriteBool(Published);
            }
            if (Locked != false) {
                output.WriteRawTag(80);
                output.WriteBool(Locked);
            }
            // Each KeyedValue is written as tag 90, its CalculateSize() as the length, then its
            // own encoded fields.
            entries_.WriteTo(ref output, _repeated_entries_codec);
            if (Owner.Length != 0) {
                output.WriteRawTag(98);
                output.WriteString(Owner);
            }
            if (Footer.Length != 0) {
                output.WriteRawTag(106);
                output.WriteString(Footer);
            }
            // Tag 112 is (14<<3)|0. WriteInt32 sign-extends negatives, so -1 takes ten bytes.
            if (Count != 0) {
                output.WriteRawTag(112);
                output.WriteInt32(Count);
            }
            if (Mode != global::Messages.MessageKey.MessageIdentifierUnknown) {
                output.WriteRawTag(120);
                output.WriteEnum((int) Mode);
            }
            if (IsAppLanguage != false) {
                // Field 16 gives tag (16<<3)|0 = 128. That does not fit in one varint byte, so it
                // is written as the two bytes 128 and 1. Fields 17 to 19 likewise need two-byte
                // tags.
                output.WriteRawTag(128, 1);
                output.WriteBool(IsAppLanguage);
            }
            if (IsSourceLanguage != false) {
                output.WriteRawTag(136, 1);
                output.WriteBool(IsSourceLanguage);
            }
            if (IsResponseLanguage != false) {
                output.WriteRawTag(144, 1);
                output.WriteBool(IsResponseLanguage);
            }
            if (Status != global::Messages.LanguageIdentifier.Unknown) {
                output.WriteRawTag(152, 1);
                output.WriteEnum((int) Status);
            }
            // Unknown fields are written last, after field 19.
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            // Must stay byte-for-byte consistent with InternalWriteTo, because length-delimited
            // framing of a Document2 relies on this count.
            int size = 0;
            if (Kind != global::Messages.LanguageIdentifier.Unknown) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeEnumSize((int) Kind);
            }
            if (Title.Length != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Title);
            }
            if (Subtitle.Length != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Subtitle);
            }
            // The codec adds tag and length bytes for each string. An empty list adds 0.
            size += tags_.CalculateSize(_repeated_tags_codec);
            if (Priority != global::Messages.LanguageIdentifier.Unknown) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeEnumSize((int) Priority);
            }
            // Adds one tag, the packed length prefix and each value's varint size, or 0 when the
            // list is empty.
            size += categories_.CalculateSize(_repeated_categories_codec);
            if (Summary.Length != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Summary);
            }
            if (Archived != false) {
                // A bool takes one tag byte plus one varint byte holding 1. False is never
                // written, so it costs nothing.
                size += 1 + 1;
            }
            if (Published != false) {
                size += 1 + 1;
            }
            if (Locked != false) {
                size += 1 + 1;
            }
            // For each entry, adds one tag byte, the length varint and the entry's own
            // CalculateSize().
            size += entries_.CalculateSize(_repeated_entries_codec);
            if (Owner.Length != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Owner);
            }
            if (Footer.Length != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Footer);
            }
            if (Count != 0) {
                // ComputeInt32Size reports 10 for any negative value, matching WriteInt32.
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Count);
            }
            if (Mode != global::Messages.MessageKey.MessageIdentifierUnknown) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeEnumSize((int) Mode);
            }
            if (IsAppLanguage != false) {
                // Two bytes for the multi-byte tag 128 plus one byte for true.
                size += 2 + 1;
            }
            if (IsSourceLanguage != false) {
                size += 2 + 1;
            }
            if (IsResponseLanguage != false) {
                size += 2 + 1;
            }
            if (Status != global::Messages.LanguageIdentifier.Unknown) {
                // Two tag bytes plus the varint size of the enum's int value, for example 2 + 1 =
                // 3 for any value from 1 to 127.
                size += 2 + Google.Protobuf.CodedOutputStream.ComputeEnumSize((int) Status);
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(Document2 other)
        {
            // Merging null changes nothing.
            if (other == null)
            {
                return;
            }
            // Non-default scalars in other overwrite this instance. Defaults in other are ignored,
            // so a merge cannot reset Kind back to Unknown.
            if (other.Kind != global::Messages.LanguageIdentifier.Unknown) {
                Kind = other.Kind;
            }
            if (other.Title.Length != 0) {
                Title = other.Title;
            }
            if (other.Subtitle.Length != 0) {
                Subtitle = other.Subtitle;
            }
            // Repeated fields are concatenated, not replaced. Merging a document with tags ["a"]
            // into one with ["b"] gives ["b","a"].
            tags_.Add(other.tags_);
            if (other.Priority != global::Messages.LanguageIdentifier.Unknown) {
                Priority = other.Priority;
            }
            categories_.Add(other.categories_);
            if (other.Summary.Length != 0) {
                Summary = other.Summary;
            }
            // Only true is copied. A false in other cannot turn off a true already set here.
            if (other.Archived != false) {
                Archived = other.Archived;
            }
            if (other.Published != false) {
                Published = other.Published;
            }
            if (other.Locked != false) {
                Locked = other.Locked;
            }
            entries_.Add(other.entries_);
            if (other.Owner.Length != 0) {
                Owner = other.Owner;
            }
            if (other.Footer.Length != 0) {
                Footer = other.Footer;
            }
            if (other.Count != 0) {
                Count = other.Count;
            }
            if (other.Mode != global::Messages.MessageKey.MessageIdentifierUnknown) {
                Mode = other.Mode;
            }
            if (other.IsAppLanguage != false) {
                IsAppLanguage = other.IsAppLanguage;
            }
            if (other.IsSourceLanguage != false) {
                IsSourceLanguage = other.IsSourceLanguage;
            }
            if (other.IsResponseLanguage != false) {
                IsResponseLanguage = other.IsResponseLanguage;
            }
            if (other.Status != global::Messages.LanguageIdentifier.Unknown) {
                Status = other.Status;
            }
            // Unknown fields from both sides are combined instead of replaced.
            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(Google.Protobuf.CodedInputStream input)
        {
            // ReadRawMessage drives InternalMergeFrom. Repeated fields grow and scalars are
            // overwritten as tags arrive.
            input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input)
        {
            uint tag;
            // Ends when ReadTag returns 0, that is at the end of the input or of the enclosing
            // message's length.
            while ((tag = input.ReadTag()) != 0)
            {
            // An end-group tag (wire type 4) returns control to whoever is reading the enclosing
            // group.
            if ((tag & 7) == 4)
            {
              // Abort on any end group tag.
              return;
            }
            switch(tag) {
              default:
                // Unrecognised tags, or known field numbers with an unexpected wire type, are kept
                // in _unknownFields.
                _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              case 8: {
                // ReadEnum returns the raw int, and the cast keeps it even when no
                // LanguageIdentifier member has that number.
                Kind = (global::Messages.LanguageIdentifier) input.ReadEnum();
                break;
              }
              case 18: {
                Title = input.ReadString();
                break;
              }
              case 26: {
                Subtitle = input.ReadString();
                break;
              }
              case 34: {
                // Each tag-34 occurrence appends one string, so repeated tags accumulate instead
                // of overwriting.
                tags_.AddEntriesFrom(ref input, _repeated_tags_codec);
                break;
              }
              case 40: {
                Priority = (global::Messages.LanguageIdentifier) input.ReadEnum();
                break;
              }
              // Accepts field 6 both unpacked (48 = (6<<3)|0, one value per tag) and packed (50, a
              // length-prefixed run). Either way the values are appended to Categories.
              case 48:
              case 50: {
                categories_.AddEntriesFrom(ref input, _repeated_categories_codec);
                break;
              }
              case 58: {
                Summary = input.ReadString();
                break;
              }
              case 64: {
                Archived = input.ReadBool();
                break;
              }
              case 72: {
                Published = input.ReadBool();
                break;
              }
              case 80: {
                Locked = input.ReadBool();
                break;
              }
              case 90: {
                // Each occurrence parses one nested KeyedValue with its Parser and appends it to
                // Entries.
                entries_.AddEntriesFrom(ref input, _repeated_entries_codec);
                break;
              }
              case 98: {
                Owner = input.ReadString();
                break;
              }
              case 106: {
                Footer = input.ReadString();
                break;
              }
              case 112: {
                // A later occurrence of field 14 overwrites an earlier one. The same holds for
                // every non-repeated field.
                Count = input.ReadInt32();
                break;
              }
              case 120: {
                Mode = (global::Messages.MessageKey) input.ReadEnum();
                break;
              }
              case 128: {
                // ReadTag returns the whole varint tag, so the two-byte encoding 128,1 arrives
                // here as the single value 128.
                IsAppLanguage = input.ReadBool();
                break;
              }
              case 136: {
                IsSourceLanguage = input.ReadBool();
                break;
              }
              case 144: {
                IsResponseLanguage = input.ReadBool();
                break;
              }
              case 152: {
                // Field 19. Like Kind and Priority, an unknown numeric value is stored as cast,
                // not rejected.
                Status = (global::Messages.LanguageIdentifier) input.ReadEnum();
                break;
              }
            }
          }
        }
    }
}
