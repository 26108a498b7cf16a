/*
 * Defines three protobuf message classes, Envelope4, Batch and Chunk, that copy, compare, hash,
 * merge, size and read or write themselves in the protobuf binary wire format. Chunk can hold an
 * Envelope4 in its Payload, and an Envelope4 can hold two Batch messages plus an Envelope3, so one
 * call on the outer message recurses through the nested ones. Writing goes WriteTo, then the
 * library, then InternalWriteTo, and reading goes MergeFrom(CodedInputStream), then the library,
 * then InternalMergeFrom. Nested messages are written with a length prefix taken from
 * CalculateSize, so CalculateSize and InternalWriteTo must always cover the same fields in the
 * same way. Fields left at their default value (null message, empty string or bytes, enum 0, empty
 * list) are neither written nor hashed.
 */
using Google.Protobuf;
using System;
namespace Messages {
    /// <summary>
    /// A message with four optional fields: Header (field 1, Batch), Trailer (field 2, Batch),
    /// Label (field 3, string) and Details (field 4, Envelope3); field numbers are the upper bits
    /// of the tags used below.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
    public sealed class Envelope4 : global::Google.Protobuf.IMessage<Envelope4>, global::Google.Protobuf.IMessage, System.IEquatable<Envelope4>, global::Google.Protobuf.IDeepCloneable<Envelope4>, global::Google.Protobuf.IBufferMessage {
        /// <summary>
        /// One shared parser whose factory hands out a fresh empty Envelope4 for each parse, so
        /// parsed messages never share state.
        /// </summary>
        private static readonly global::Google.Protobuf.MessageParser<Envelope4> _parser = new global::Google.Protobuf.MessageParser<Envelope4>(() => new Envelope4());
        /// <summary>
        /// Holds any fields read from the wire whose tag this class does not handle, so they
        /// survive a parse-then-write round trip; it stays null until such a field is seen.
        /// </summary>
        private global::Google.Protobuf.UnknownFieldSet _unknownFields;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static global::Google.Protobuf.MessageParser<Envelope4> Parser {
            get { return _parser; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        global::Google.Protobuf.Reflection.MessageDescriptor global::Google.Protobuf.IMessage.Descriptor {
            get { throw new global::System.NotSupportedException("descriptors stripped"); }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public Envelope4() {
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public Envelope4(Envelope4 other) : this() {
            _header = other._header != null ? other._header.Clone() : null;
            _trailer = other._trailer != null ? other._trailer.Clone() : null;
            _label = other._label;
            _details = other._details != null ? other._details.Clone() : null;
            // Unknown fields are cloned too, so a null set stays null and a non-empty set is
            // copied rather than shared.
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public Envelope4 Clone() {
            return new Envelope4(this);
        }

        /// <summary>
        /// Null means the field is unset; it is written only when non-null, so setting an empty
        /// Batch still writes tag 10 with length 0 and keeps the field present.
        /// </summary>
        private Batch _header;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public Batch Header {
            get { return _header; }
            set {
                _header = value;
            }
        }

        /// <summary>
        /// Same presence rule as _header: null means unset, and any non-null value is serialized
        /// even when empty.
        /// </summary>
        private Batch _trailer;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public Batch Trailer {
            get { return _trailer; }
            set {
                _trailer = value;
            }
        }

        /// <summary>
        /// Starts as the empty string, which counts as unset: it is skipped when writing, hashing
        /// and merging.
        /// </summary>
        private string _label = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string Label {
            get { return _label; }
            set {
                // Null is rejected with an ArgumentNullException; assign "" to clear the label.
                _label = global::Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>
        /// Null means unset; the setter accepts null to clear the field, and MergeFrom and parsing
        /// create an instance on demand.
        /// </summary>
        private Envelope3 _details;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public Envelope3 Details {
            get { return _details; }
            set {
                _details = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
            return Equals(other as Envelope4);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(Envelope4 other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (!object.Equals(Header, other.Header)) return false;
            if (!object.Equals(Trailer, other.Trailer)) return false;
            if (Label != other.Label) return false;
            if (!object.Equals(Details, other.Details)) return false;
            // Unknown fields count as well, so two messages with the same known fields still
            // differ if one carried extra unrecognized data.
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
            int hash = 1;
            if (_header != null) hash ^= Header.GetHashCode();
            if (_trailer != null) hash ^= Trailer.GetHashCode();
            if (Label.Length != 0) hash ^= Label.GetHashCode();
            if (_details != null) hash ^= Details.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(global::Google.Protobuf.CodedOutputStream output) {
            output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void global::Google.Protobuf.IBufferMessage.InternalWriteTo(ref global::Google.Protobuf.WriteContext output) {
            if (_header != null) {
                output.WriteRawTag(10);
                // WriteMessage writes the nested message's length as a varint and then its body,
                // using the nested CalculateSize for the length.
                output.WriteMessage(Header);
            }
            if (_trailer != null) {
                output.WriteRawTag(18);
                output.WriteMessage(Trailer);
            }
            if (Label.Length != 0) {
                output.WriteRawTag(26);
                output.WriteString(Label);
            }
            if (_details != null) {
                output.WriteRawTag(34);
                output.WriteMessage(Details);
            }
            if (_unknownFields != null) {
                // Unrecognized fields go after the known ones, in the form they were read.
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
            int size = 0;
            if (_header != null) {
                // The 1 is the tag byte: every field number here is below 16, so each tag fits in
                // a single varint byte.
                size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeMessageSize(Header);
            }
            if (_trailer != null) {
                size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeMessageSize(Trailer);
            }
            if (Label.Length != 0) {
                // Example: Label "abc" costs 1 tag byte + 1 length byte + 3 UTF-8 bytes = 5 bytes.
                size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeStringSize(Label);
            }
            if (_details != null) {
                size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeMessageSize(Details);
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(Envelope4 other) {
            if (other == null) {
                return;
            }
            if (other._header != null) {
                // Creating the target first lets the recursive merge keep whatever the existing
                // Header already held instead of replacing it.
                if (_header == null) {
                    Header = new Batch();
                }
                Header.MergeFrom(other.Header);
            }
            if (other._trailer != null) {
                if (_trailer == null) {
                    Trailer = new Batch();
                }
                Trailer.MergeFrom(other.Trailer);
            }
            // An empty string in other cannot clear an existing Label, because empty means unset.
            if (other.Label.Length != 0) {
                Label = other.Label;
            }
            if (other._details != null) {
                if (_details == null) {
                    Details = new Envelope3();
                }
                Details.MergeFrom(other.Details);
            }
            // Combines both unknown-field sets; the result stays null only if both inputs were
            // null.
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(global::Google.Protobuf.CodedInputStream input) {
            input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void global::Google.Protobuf.IBufferMessage.InternalMergeFrom(ref global::Google.Protobuf.ParseContext input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                // Wire type 4 marks the end of a group, so seeing it means this message's data is
                // over.
                if ((tag & 7) == 4) {
                    // Abort on any end group tag.
                    return;
                }
                switch (tag) {
                    default:
                        // Any tag not listed, including a known field number sent with an
                        // unexpected wire type, is kept in _unknownFields rather than dropped.
                        _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    // If field 1 appears more than once, each occurrence merges into the same
                    // Header instead of replacing it.
                    case 10: {
                        if (_header == null) {
                            Header = new Batch();
                        }
                        input.ReadMessage(Header);
                        break;
                    }
                    case 18: {
                        if (_trailer == null) {
                            Trailer = new Batch();
                        }
                        input.ReadMessage(Trailer);
                        break;
                    }
                    case 26: {
                        // For strings, the last occurrence on the wire wins.
                        Label = input.ReadString();
                        break;
                    }
                    case 34: {
                        if (_details == null) {
                            Details = new Envelope3();
                        }
                        input.ReadMessage(Details);
                        break;
                    }
                }
            }
        }
    }
    /// <summary>
    /// A message with a Name string (field 1) and two repeated enum lists: Items of
    /// LanguageIdentifier (field 2) and Envelopes of App.Messages.ScriptIdentifier (field 3).
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
    public sealed class Batch : global::Google.Protobuf.IMessage<Batch>, global::Google.Protobuf.IMessage, System.IEquatable<Batch>, global::Google.Protobuf.IDeepCloneable<Batch>, global::Google.Protobuf.IBufferMessage {
        /// <summary>
        /// Shared parser that builds a new empty Batch for every parse.
        /// </summary>
        private static readonly global::Google.Protobuf.MessageParser<Batch> _parser = new global::Google.Protobuf.MessageParser<Batch>(() => new Batch());
        private global::Google.Protobuf.UnknownFieldSet _unknownFields;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static global::Google.Protobuf.MessageParser<Batch> Parser {
            get { return _parser; }
        }
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        global::Google.Protobuf.Reflection.MessageDescriptor global::Google.Protobuf.IMessage.Descriptor {
            // As with Envelope4, asking for the descriptor through IMessage always throws
            // NotSupportedException.
            get { throw new global::System.NotSupportedException("descriptors stripped"); }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public Batch() {
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public Batch(Batch other) : this() {
            _name = other._name;
            // The lists are never null because they are readonly and created with the object, so
            // Clone can be called on them without a check; each copy gets its own list.
            _items = other._items.Clone();
            _envelopes = other._envelopes.Clone();
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public Batch Clone() {
            return new Batch(this);
        }

        /// <summary>
        /// Empty means unset; it is not written and does not affect the hash.
        /// </summary>
        private string _name = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string Name {
            get { return _name; }
            set {
                _name = global::Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>
        /// Codec for Items built with tag 18 (field 2, wire type 2), so the list is written packed:
        /// one tag, one length, then all values as varints.
        /// </summary>
        private static readonly global::Google.Protobuf.FieldCodec<LanguageIdentifier> _itemsCodec = global::Google.Protobuf.FieldCodec.ForEnum(18, x => (int) x, x => (LanguageIdentifier) x);

        /// <summary>
        /// The list object itself never changes and has no setter; callers change its contents with
        /// Add, Clear and the like.
        /// </summary>
        private readonly global::Google.Protobuf.Collections.RepeatedField<LanguageIdentifier> _items = new global::Google.Protobuf.Collections.RepeatedField<LanguageIdentifier>();
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Google.Protobuf.Collections.RepeatedField<LanguageIdentifier> Items {
            get { return _items; }
        }

        /// <summary>
        /// Codec for Envelopes built with tag 26 (field 3, wire type 2), which again selects the
        /// packed form.
        /// </summary>
        private static readonly global::Google.Protobuf.FieldCodec<global::App.Messages.ScriptIdentifier> _envelopesCodec = global::Google.Protobuf.FieldCodec.ForEnum(26, x => (int) x, x => (global::App.Messages.ScriptIdentifier) x);

        private readonly global::Google.Protobuf.Collections.RepeatedField<global::App.Messages.ScriptIdentifier> _envelopes = new global::Google.Protobuf.Collections.RepeatedField<global::App.Messages.ScriptIdentifier>();
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Google.Protobuf.Collections.RepeatedField<global::App.Messages.ScriptIdentifier> Envelopes {
            get { return _envelopes; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
            return Equals(other as Batch);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(Batch other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (Name != other.Name) return false;
            // List equality compares count and each element in order, so the same values in a
            // different order are unequal.
            if(!_items.Equals(other._items)) return false;
            if(!_envelopes.Equals(other._envelopes)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
            int hash = 1;
            if (Name.Length != 0) hash ^= Name.GetHashCode();
            // The lists are hashed even when empty; this is consistent with Equals because any two
            // empty lists hash the same.
            hash ^= _items.GetHashCode();
            hash ^= _envelopes.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(global::Google.Protobuf.CodedOutputStream output) {
            output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void global::Google.Protobuf.IBufferMessage.InternalWriteTo(ref global::Google.Protobuf.WriteContext output) {
            if (Name.Length != 0) {
                output.WriteRawTag(10);
                output.WriteString(Name);
            }
            // An empty list writes nothing; otherwise the codec writes the packed form described
            // at the codec field.
            _items.WriteTo(ref output, _itemsCodec);
            _envelopes.WriteTo(ref output, _envelopesCodec);
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
            int size = 0;
            if (Name.Length != 0) {
                size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeStringSize(Name);
            }
            // Example: Items holding values 1 and 2 costs 1 tag byte + 1 length byte + 2 one-byte
            // varints = 4 bytes.
            size += _items.CalculateSize(_itemsCodec);
            size += _envelopes.CalculateSize(_envelopesCodec);
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(Batch other) {
            if (other == null) {
                return;
            }
            if (other.Name.Length != 0) {
                Name = other.Name;
            }
            // Repeated fields append rather than replace: merging a Batch with Items [1] into one
            // with Items [1] yields [1, 1].
            _items.Add(other._items);
            _envelopes.Add(other._envelopes);
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(global::Google.Protobuf.CodedInputStream input) {
            input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void global::Google.Protobuf.IBufferMessage.InternalMergeFrom(ref global::Google.Protobuf.ParseContext input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                if ((tag & 7) == 4) {
                    // Abort on any end group tag.
                    return;
                }
                switch (tag) {
                    default:
                        _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10: {
                        // The last Name on the wire wins.
                        Name = input.ReadString();
                        break;
                    }
                    // Both encodings of field 2 are accepted: tag 18 is a packed block of values
                    // and tag 16 (wire type 0) is a single unpacked value; AddEntriesFrom handles
                    // each form and appends.
                    case 18:
                    case 16: {
                        _items.AddEntriesFrom(ref input, _itemsCodec);
                        break;
                    }
                    // Likewise for field 3: tag 26 for packed data and tag 24 for one unpacked
                    // varint.
                    case 26:
                    case 24: {
                        _envelopes.AddEntriesFrom(ref input, _envelopesCodec);
                        break;
                    }
                }
            }
        }
    }
    /// <summary>
    /// A message with Kind (field 1, enum), Payload (field 2, Envelope4), Metadata (field 3,
    /// Envelope2), Name (field 4, string) and Data (field 5, bytes).
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
    public sealed class Chunk : global::Google.Protobuf.IMessage<Chunk>, global::Google.Protobuf.IMessage, System.IEquatable<Chunk>, global::Google.Protobuf.IDeepCloneable<Chunk>, global::Google.Protobuf.IBufferMessage {
        /// <summary>
        /// Shared parser that builds a new empty Chunk for every parse.
        /// </summary>
        private static readonly global::Google.Protobuf.MessageParser<Chunk> _parser = new global::Google.Protobuf.MessageParser<Chunk>(() => new Chunk());
        private global::Google.Protobuf.UnknownFieldSet _unknownFields;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static global::Google.Protobuf.MessageParser<Chunk> Parser {
            get { return _parser; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        global::Google.Protobuf.Reflection.MessageDescriptor global::Google.Protobuf.IMessage.Descriptor {
            // As with the other classes, asking for the descriptor through IMessage always throws
            // NotSupportedException.
            get { throw new global::System.NotSupportedException("descriptors stripped"); }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public Chunk() {
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public Chunk(Chunk other) : this() {
            _kind = other._kind;
            _payload = other._payload != null ? other._payload.Clone() : null;
            _metadata = other._metadata != null ? other._metadata.Clone() : null;
            _name = other._name;
            // ByteString is immutable, so sharing the same instance in the copy is enough; the
            // nested messages above are cloned instead.
            _data = other._data;
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public Chunk Clone() {
            return new Chunk(this);
        }

        /// <summary>
        /// Unknown has the value 0, which counts as unset: it is not written, hashed or merged.
        /// </summary>
        private DataTypes.DataType _kind = DataTypes.DataType.Unknown;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public DataTypes.DataType Kind {
            get { return _kind; }
            set {
                _kind = value;
            }
        }

        private Envelope4 _payload;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public Envelope4 Payload {
            get { return _payload; }
            set {
                _payload = value;
            }
        }

        /// <summary>
        /// Null means unset; handled like Payload in every method below.
        /// </summary>
        private Envelope2 _metadata;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public Envelope2 Metadata {
            get { return _metadata; }
            set {
                _metadata = value;
            }
        }

        private string _name = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string Name {
            get { return _name; }
            set {
                _name = global::Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>
        /// Starts empty, and empty counts as unset; the setter rejects null with an
        /// ArgumentNullException.
        /// </summary>
        private global::Google.Protobuf.ByteString _data = global::Google.Protobuf.ByteString.Empty;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Google.Protobuf.ByteString Data {
            get { return _data; }
            set {
                _data = global::Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
            return Equals(other as Chunk);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(Chunk other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (Kind != other.Kind) return false;
            if (!object.Equals(Payload, other.Payload)) return false;
            if (!object.Equals(Metadata, other.Metadata)) return false;
            if (Name != other.Name) return false;
            // ByteString's == operator compares contents, so two separate instances with the same
            // bytes count as equal.
            if (Data != other.Data) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
            int hash = 1;
            // Kind is hashed only when it differs from Unknown, matching the write rule.
            if (Kind != DataTypes.DataType.Unknown) hash ^= Kind.GetHashCode();
            if (_payload != null) hash ^= Payload.GetHashCode();
            if (_metadata != null) hash ^= Metadata.GetHashCode();
            if (Name.Length != 0) hash ^= Name.GetHashCode();
            if (Data.Length != 0) hash ^= Data.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(global::Google.Protobuf.CodedOutputStream output) {
            output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void global::Google.Protobuf.IBufferMessage.InternalWriteTo(ref global::Google.Protobuf.WriteContext output) {
            // Tag 8 is field 1 with wire type 0 (varint); the enum is written as its integer
            // value.
            if (Kind != DataTypes.DataType.Unknown) {
                output.WriteRawTag(8);
                output.WriteEnum((int) Kind);
            }
            if (_payload != null) {
                output.WriteRawTag(18);
                output.WriteMessage(Payload);
            }
            if (_metadata != null) {
                output.WriteRawTag(26);
                output.WriteMessage(Metadata);
            }
            if (Name.Length != 0) {
                output.WriteRawTag(34);
                output.WriteString(Name);
            }
            if (Data.Length != 0) {
                // Tag 42 is field 5, length-delimited: a length varint followed by the raw bytes.
                output.WriteRawTag(42);
                output.WriteBytes(Data);
            }
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
            int size = 0;
            if (Kind != DataTypes.DataType.Unknown) {
                size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeEnumSize((int) Kind);
            }
            if (_payload != null) {
                size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeMessageSize(Payload);
            }
            if (_metadata != null) {
                size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeMessageSize(Metadata);
            }
            if (Name.Length != 0) {
                size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeStringSize(Name);
            }
            if (Data.Length != 0) {
                // Example: 300 bytes of Data cost 1 tag byte + 2 length bytes (300 needs two
                // varint bytes) + 300 = 303 bytes.
                size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeBytesSize(Data);
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(Chunk other) {
            if (other == null) {
                return;
            }
            // Kind overwrites only when other's value is not Unknown, so merging cannot reset Kind
            // back to 0.
            if (other.Kind != DataTypes.DataType.Unknown) {
                Kind = other.Kind;
            }
            if (other._payload != null) {
                if (_payload == null) {
                    Payload = new Envelope4();
                }
                Payload.MergeFrom(other.Payload);
            }
            if (other._metadata != null) {
                if (_metadata == null) {
                    Metadata = new Envelope2();
                }
                Metadata.MergeFrom(other.Metadata);
            }
            if (other.Name.Length != 0) {
                Name = other.Name;
            }
            // Empty Data in other leaves the current bytes as they are.
            if (other.Data.Length != 0) {
                Data = other.Data;
            }
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(global::Google.Protobuf.CodedInputStream input) {
            input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void global::Google.Protobuf.IBufferMessage.InternalMergeFrom(ref global::Google.Protobuf.ParseContext input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                if ((tag & 7) == 4) {
                    // Abort on any end group tag.
                    return;
                }
                switch (tag) {
                    default:
                        _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 8: {
                        // A C# enum can hold any int, so a number outside the declared members is
                        // kept as-is and written back unchanged by the cast in InternalWriteTo.
                        Kind = (DataTypes.DataType) input.ReadEnum();
                        break;
                    }
                    case 18: {
                        if (_payload == null) {
                            Payload = new Envelope4();
                        }
                        // Repeated occurrences of field 2 merge into the same Payload instance.
                        input.ReadMessage(Payload);
                        break;
                    }
                    case 26: {
                        if (_metadata == null) {
                            Metadata = new Envelope2();
                        }
                        input.ReadMessage(Metadata);
                        break;
                    }
                    case 34: {
                        Name = input.ReadString();
                        break;
                    }
                    case 42: {
                        // The last Data on the wire wins; bytes are not concatenated across
                        // occurrences.
                        Data = input.ReadBytes();
                        break;
                    }
                }
            }
        }

        #region Nested types
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static class DataTypes {
            /// <summary>
            /// Values for Kind; each member's OriginalNameAttribute records its name as spelled in
            /// the schema, and 0 (Unknown) is the default that marks the field unset.
            /// </summary>
            public enum DataType {
                [global::Google.Protobuf.Reflection.OriginalNameAttribute("DATA_TYPE_UNKNOWN")] Unknown = 0,
                [global::Google.Protobuf.Reflection.OriginalNameAttribute("OCR_RESPONSE")] OcrResponse = 1,
                [global::Google.Protobuf.Reflection.OriginalNameAttribute("METADATA")] Metadata = 2,
                [global::Google.Protobuf.Reflection.OriginalNameAttribute("ANALYSIS_CONTENT")] AnalysisContent = 3,
                [global::Google.Protobuf.Reflection.OriginalNameAttribute("DONE")] Done = 4,
                [global::Google.Protobuf.Reflection.OriginalNameAttribute("COMPRESSED_CONTENT")] CompressedContent = 5,
            }
        }
        #endregion
    }
}
