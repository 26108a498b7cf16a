/*
 * Defines a protocol buffer message of 27 scalar fields, numbered 1 through 27: one string, 64-bit
 * and 32-bit integers, booleans and two enums. It also holds the code that copies, compares,
 * hashes, sizes, writes and parses the message. Writing goes from WriteTo to the stream's
 * WriteRawMessage and then to InternalWriteTo. Reading goes from Parser or
 * MergeFrom(CodedInputStream) to ReadRawMessage and then to InternalMergeFrom, which assigns
 * through the property setters. Writing, sizing, hashing and merging all skip a field that holds
 * its default (zero, false, empty string, or the enum member numbered 0), so those four sets of
 * checks must stay in step. Tags the parser does not recognise are kept in _unknownFields and
 * written back out after the known fields.
 */
using System;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;

namespace Messages {
    /// <summary>
    /// The nq specifier makes the debugger show the ToString result without surrounding quotes.
    /// </summary>
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class PopoverInteraction : IMessage<PopoverInteraction>
        , IMessage, IEquatable<PopoverInteraction>, IDeepCloneable<PopoverInteraction>, IBufferMessage {
        /// <summary>
        /// Parsing through this property creates an empty instance with MessageFactory.Create and
        /// then merges the input into it through InternalMergeFrom, so a parsed message starts from
        /// all defaults.
        /// </summary>
        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static MessageParser<PopoverInteraction> Parser {
            get { return _parser; }
        }

        /// <summary>
        /// Any code that reads the descriptor through the IMessage interface gets
        /// NotSupportedException, so descriptor-based tools cannot inspect this type. Every encode,
        /// decode, compare and copy here works through explicit per-field code instead.
        /// </summary>
        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        MessageDescriptor IMessage.Descriptor {
            get { throw new NotSupportedException("descriptors stripped"); }
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public PopoverInteraction() {
        }

        /// <summary>
        /// Copies every field from other. All fields are value types, enums or immutable strings,
        /// so direct assignment already gives an independent copy. A null argument throws
        /// NullReferenceException on the first field read.
        /// </summary>
        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public PopoverInteraction(PopoverInteraction other) : this() {
            name_ = other.name_;
            shownAtMs_ = other.shownAtMs_;
            closedAtMs_ = other.closedAtMs_;
            firstInteractionMs_ = other.firstInteractionMs_;
            lastInteractionMs_ = other.lastInteractionMs_;
            durationMs_ = other.durationMs_;
            timeoutMs_ = other.timeoutMs_;
            retryCount_ = other.retryCount_;
            sessionId_ = other.sessionId_;
            width_ = other.width_;
            height_ = other.height_;
            outcome_ = other.outcome_;
            isPinned_ = other.isPinned_;
            isHovered_ = other.isHovered_;
            source_ = other.source_;
            posX_ = other.posX_;
            posY_ = other.posY_;
            bytesSent_ = other.bytesSent_;
            scrollDepth_ = other.scrollDepth_;
            clickCount_ = other.clickCount_;
            sequence_ = other.sequence_;
            attempts_ = other.attempts_;
            rank_ = other.rank_;
            bytesReceived_ = other.bytesReceived_;
            priority_ = other.priority_;
            closeReason_ = other.closeReason_;
            isFinal_ = other.isFinal_;
            // The unknown-field set is mutable, so it is cloned rather than shared; a null set in
            // other stays null here.
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        /// <summary>
        /// Deep copy through the copy constructor: changing the clone's fields or unknown fields
        /// leaves this instance untouched.
        /// </summary>
        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public PopoverInteraction Clone() {
            return new PopoverInteraction(this);
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string Name {
            get { return name_; }
            set {
                // Null is rejected with ArgumentNullException. This keeps the Name.Length checks
                // in hashing, writing, sizing and merging from ever dereferencing null.
                name_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>
        /// Like every numeric property in this class, the setter stores any value with no range
        /// check. Zero is the default and is not written.
        /// </summary>
        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long ShownAtMs {
            get { return shownAtMs_; }
            set {
                shownAtMs_ = value;
            }
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long ClosedAtMs {
            get { return closedAtMs_; }
            set {
                closedAtMs_ = value;
            }
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long FirstInteractionMs {
            get { return firstInteractionMs_; }
            set {
                firstInteractionMs_ = value;
            }
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long LastInteractionMs {
            get { return lastInteractionMs_; }
            set {
                lastInteractionMs_ = value;
            }
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long DurationMs {
            get { return durationMs_; }
            set {
                durationMs_ = value;
            }
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long TimeoutMs {
            get { return timeoutMs_; }
            set {
                timeoutMs_ = value;
            }
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long RetryCount {
            get { return retryCount_; }
            set {
                retryCount_ = value;
            }
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long SessionId {
            get { return sessionId_; }
            set {
                sessionId_ = value;
            }
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int Width {
            get { return width_; }
            set {
                width_ = value;
            }
        }

        /// <summary>
        /// Stored and encoded as a 64-bit varint (tag 88), while Width is 32-bit (tag 80). Changing
        /// either property's type must also change its Write, Read and Compute*Size calls together,
        /// or the size and the written bytes disagree.
        /// </summary>
        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long Height {
            get { return height_; }
            set {
                height_ = value;
            }
        }

        /// <summary>
        /// Completed is numbered 0, so it is this field's default. An instance whose outcome is
        /// Completed writes nothing for field 12, and a reader that finds the field missing sees
        /// Completed.
        /// </summary>
        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public Codes.Outcome Outcome {
            get { return outcome_; }
            set {
                outcome_ = value;
            }
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool IsPinned {
            get { return isPinned_; }
            set {
                isPinned_ = value;
            }
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool IsHovered {
            get { return isHovered_; }
            set {
                isHovered_ = value;
            }
        }

        /// <summary>
        /// Unknown is numbered 0 and is the default here. It is never written, and it never
        /// overwrites another value in MergeFrom.
        /// </summary>
        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public ActivationMethod Source {
            get { return source_; }
            set {
                source_ = value;
            }
        }

        /// <summary>
        /// Fields 16 and above need a two-byte tag on the wire, which is why their terms in
        /// CalculateSize start at 2 rather than 1.
        /// </summary>
        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int PosX {
            get { return posX_; }
            set {
                posX_ = value;
            }
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int PosY {
            get { return posY_; }
            set {
                posY_ = value;
            }
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long BytesSent {
            get { return bytesSent_; }
            set {
                bytesSent_ = value;
            }
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int ScrollDepth {
            get { return scrollDepth_; }
            set {
                scrollDepth_ = value;
            }
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int ClickCount {
            get { return clickCount_; }
            set {
                clickCount_ = value;
            }
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long Sequence {
            get { return sequence_; }
            set {
                sequence_ = value;
            }
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int Attempts {
            get { return attempts_; }
            set {
                attempts_ = value;
            }
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int Rank {
            get { return rank_; }
            set {
                rank_ = value;
            }
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long BytesReceived {
            get { return bytesReceived_; }
            set {
                bytesReceived_ = value;
            }
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int Priority {
            get { return priority_; }
            set {
                priority_ = value;
            }
        }

        /// <summary>
        /// Field 26. Unknown is the default, and any other value is written as its number,
        /// including numbers the enum does not name.
        /// </summary>
        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public Codes.CloseReason CloseReason {
            get { return closeReason_; }
            set {
                closeReason_ = value;
            }
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool IsFinal {
            get { return isFinal_; }
            set {
                isFinal_ = value;
            }
        }

        /// <summary>
        /// An argument of any other type becomes null through the as cast and so compares unequal.
        /// </summary>
        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
            return Equals(other as PopoverInteraction);
        }

        /// <summary>
        /// Compares every field by value and then the unknown-field sets. Two instances that differ
        /// only in data the parser did not recognise are therefore still unequal.
        /// </summary>
        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(PopoverInteraction other) {
            if (other == null) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // String inequality here compares characters ordinally, not references.
            if (Name != other.Name) return false;
            if (ShownAtMs != other.ShownAtMs) return false;
            if (ClosedAtMs != other.ClosedAtMs) return false;
            if (FirstInteractionMs != other.FirstInteractionMs) return false;
            if (LastInteractionMs != other.LastInteractionMs) return false;
            if (DurationMs != other.DurationMs) return false;
            if (TimeoutMs != other.TimeoutMs) return false;
            if (RetryCount != other.RetryCount) return false;
            if (SessionId != other.SessionId) return false;
            if (Width != other.Width) return false;
            if (Height != other.Height) return false;
            if (Outcome != other.Outcome) return false;
            if (IsPinned != other.IsPinned) return false;
            if (IsHovered != other.IsHovered) return false;
            if (Source != other.Source) return false;
            if (PosX != other.PosX) return false;
            if (PosY != other.PosY) return false;
            if (BytesSent != other.BytesSent) return false;
            if (ScrollDepth != other.ScrollDepth) return false;
            if (ClickCount != other.ClickCount) return false;
            if (Sequence != other.Sequence) return false;
            if (Attempts != other.Attempts) return false;
            if (Rank != other.Rank) return false;
            if (BytesReceived != other.BytesReceived) return false;
            if (Priority != other.Priority) return false;
            if (CloseReason != other.CloseReason) return false;
            if (IsFinal != other.IsFinal) return false;
            // Static object.Equals treats two null sets as equal and a null set as unequal to a
            // non-null one, then defers to the set's own Equals.
            return Equals(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// Starts at 1 and XORs in the hash of each field that is not at its default, using the
        /// same checks as writing. Equal instances make the same skip decisions and so produce
        /// equal hashes. XOR lets equal hashes cancel: ShownAtMs = ClosedAtMs = 5 hashes like both
        /// being 0, and Equals then tells such instances apart.
        /// </summary>
        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
            int hash = 1;
            if (Name.Length != 0) hash ^= Name.GetHashCode();
            if (ShownAtMs != 0L) hash ^= ShownAtMs.GetHashCode();
            if (ClosedAtMs != 0L) hash ^= ClosedAtMs.GetHashCode();
            if (FirstInteractionMs != 0L) hash ^= FirstInteractionMs.GetHashCode();
            if (LastInteractionMs != 0L) hash ^= LastInteractionMs.GetHashCode();
            if (DurationMs != 0L) hash ^= DurationMs.GetHashCode();
            if (TimeoutMs != 0L) hash ^= TimeoutMs.GetHashCode();
            if (RetryCount != 0L) hash ^= RetryCount.GetHashCode();
            if (SessionId != 0L) hash ^= SessionId.GetHashCode();
            if (Width != 0) hash ^= Width.GetHashCode();
            if (Height != 0L) hash ^= Height.GetHashCode();
            // Enum fields are tested against their zero member, since that member is their
            // default.
            if (Outcome != Codes.Outcome.Completed) hash ^= Outcome.GetHashCode();
            if (IsPinned != false) hash ^= IsPinned.GetHashCode();
            if (IsHovered != false) hash ^= IsHovered.GetHashCode();
            if (Source != ActivationMethod.Unknown) hash ^= Source.GetHashCode();
            if (PosX != 0) hash ^= PosX.GetHashCode();
            if (PosY != 0) hash ^= PosY.GetHashCode();
            if (BytesSent != 0L) hash ^= BytesSent.GetHashCode();
            if (ScrollDepth != 0) hash ^= ScrollDepth.GetHashCode();
            if (ClickCount != 0) hash ^= ClickCount.GetHashCode();
            if (Sequence != 0L) hash ^= Sequence.GetHashCode();
            if (Attempts != 0) hash ^= Attempts.GetHashCode();
            if (Rank != 0) hash ^= Rank.GetHashCode();
            if (BytesReceived != 0L) hash ^= BytesReceived.GetHashCode();
            if (Priority != 0) hash ^= Priority.GetHashCode();
            if (CloseReason != Codes.CloseReason.Unknown) hash ^= CloseReason.GetHashCode();
            if (IsFinal != false) hash ^= IsFinal.GetHashCode();
            // Unknown fields join the hash because they also take part in Equals.
            if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Public entry for writing. The stream calls back into InternalWriteTo through the
        /// IBufferMessage interface.
        /// </summary>
        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(CodedOutputStream output) {
            output.WriteRawMessage(this);
        }

        /// <summary>
        /// Writes fields in field-number order, each as a tag followed by its value, and skips
        /// defaults. A tag is the field number shifted left three bits and ORed with the wire type.
        /// For example, 10 is field 1 with wire type 2 (length-delimited), and 16 is field 2 with
        /// wire type 0 (varint).
        /// </summary>
        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void IBufferMessage.InternalWriteTo(ref WriteContext output) {
            if (Name.Length != 0) {
                output.WriteRawTag(10);
                // WriteString emits the UTF-8 byte length as a varint and then the bytes.
                output.WriteString(Name);
            }
            if (ShownAtMs != 0L) {
                output.WriteRawTag(16);
                output.WriteInt64(ShownAtMs);
            }
            if (ClosedAtMs != 0L) {
                output.WriteRawTag(24);
                output.WriteInt64(ClosedAtMs);
            }
            if (FirstInteractionMs != 0L) {
                output.WriteRawTag(32);
                output.WriteInt64(FirstInteractionMs);
            }
            if (LastInteractionMs != 0L) {
                output.WriteRawTag(40);
                output.WriteInt64(LastInteractionMs);
            }
            if (DurationMs != 0L) {
                output.WriteRawTag(48);
                output.WriteInt64(DurationMs);
            }
            if (TimeoutMs != 0L) {
                output.WriteRawTag(56);
                output.WriteInt64(TimeoutMs);
            }
            if (RetryCount != 0L) {
                output.WriteRawTag(64);
                output.WriteInt64(RetryCount);
            }
            if (SessionId != 0L) {
                output.WriteRawTag(72);
                output.WriteInt64(SessionId);
            }
            if (Width != 0) {
                output.WriteRawTag(80);
                output.WriteInt32(Width);
            }
            if (Height != 0L) {
                output.WriteRawTag(88);
                output.WriteInt64(Height);
            }
            // Enums are written as their int value, so a value outside the named members, such as
            // (Outcome)9, is still written and read back unchanged.
            if (Outcome != Codes.Outcome.Completed) {
                output.WriteRawTag(96);
                output.WriteEnum((int)Outcome);
            }
            if (IsPinned != false) {
                output.WriteRawTag(104);
                output.WriteBool(IsPinned);
            }
            if (IsHovered != false) {
                output.WriteRawTag(112);
                output.WriteBool(IsHovered);
            }
            if (Source != ActivationMethod.Unknown) {
                output.WriteRawTag(120);
                output.WriteEnum((int)Source);
            }
            if (PosX != 0) {
                // Field 16 as a varint tag is 128, which needs two bytes: 0x80 with the
                // continuation bit set, then 0x01. Later fields follow the same pattern; field 27
                // gives 216, written as 0xD8, 0x01.
                output.WriteRawTag(128, 1);
                output.WriteInt32(PosX);
            }
            if (PosY != 0) {
                output.WriteRawTag(136, 1);
                output.WriteInt32(PosY);
            }
            if (BytesSent != 0L) {
                output.WriteRawTag(144, 1);
                output.WriteInt64(BytesSent);
            }
            if (ScrollDepth != 0) {
                output.WriteRawTag(152, 1);
                output.WriteInt32(ScrollDepth);
            }
            if (ClickCount != 0) {
                output.WriteRawTag(160, 1);
                output.WriteInt32(ClickCount);
            }
            if (Sequence != 0L) {
                output.WriteRawTag(168, 1);
                output.WriteInt64(Sequence);
            }
            if (Attempts != 0) {
                output.WriteRawTag(176, 1);
                output.WriteInt32(Attempts);
            }
            if (Rank != 0) {
                output.WriteRawTag(184, 1);
                output.WriteInt32(Rank);
            }
            if (BytesReceived != 0L) {
                output.WriteRawTag(192, 1);
                output.WriteInt64(BytesReceived);
            }
            if (Priority != 0) {
                output.WriteRawTag(200, 1);
                output.WriteInt32(Priority);
            }
            if (CloseReason != Codes.CloseReason.Unknown) {
                output.WriteRawTag(208, 1);
                output.WriteEnum((int)CloseReason);
            }
            if (IsFinal != false) {
                output.WriteRawTag(216, 1);
                output.WriteBool(IsFinal);
            }
            // Unknown fields go after all known fields, so data under unrecognised field numbers
            // survives a parse-then-write round trip.
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        /// <summary>
        /// Returns the exact byte count that InternalWriteTo produces. It must apply the same
        /// default checks and tag lengths, or a buffer sized from it will not match the written
        /// message. Fields 1 to 15 cost one tag byte, and fields 16 to 27 cost two.
        /// </summary>
        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
            int size = 0;
            if (Name.Length != 0) {
                // ComputeStringSize includes the length prefix, so a 3-byte Name costs 1 tag + 1
                // length + 3 data = 5 bytes.
                size += 1 + CodedOutputStream.ComputeStringSize(Name);
            }
            if (ShownAtMs != 0L) {
                // A varint carries 7 bits per byte. ShownAtMs = 300 takes 2 bytes, so the field
                // costs 3, and any negative long takes 10 bytes.
                size += 1 + CodedOutputStream.ComputeInt64Size(ShownAtMs);
            }
            if (ClosedAtMs != 0L) {
                size += 1 + CodedOutputStream.ComputeInt64Size(ClosedAtMs);
            }
            if (FirstInteractionMs != 0L) {
                size += 1 + CodedOutputStream.ComputeInt64Size(FirstInteractionMs);
            }
            if (LastInteractionMs != 0L) {
                size += 1 + CodedOutputStream.ComputeInt64Size(LastInteractionMs);
            }
            if (DurationMs != 0L) {
                size += 1 + CodedOutputStream.ComputeInt64Size(DurationMs);
            }
            if (TimeoutMs != 0L) {
                size += 1 + CodedOutputStream.ComputeInt64Size(TimeoutMs);
            }
            if (RetryCount != 0L) {
                size += 1 + CodedOutputStream.ComputeInt64Size(RetryCount);
            }
            if (SessionId != 0L) {
                size += 1 + CodedOutputStream.ComputeInt64Size(SessionId);
            }
            if (Width != 0) {
                // A negative Int32 is sign-extended to 64 bits on the wire, so Width = -1 costs 1
                // + 10 = 11 bytes, not 1 + 5.
                size += 1 + CodedOutputStream.ComputeInt32Size(Width);
            }
            if (Height != 0L) {
                size += 1 + CodedOutputStream.ComputeInt64Size(Height);
            }
            if (Outcome != Codes.Outcome.Completed) {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)Outcome);
            }
            if (IsPinned != false) {
                // A bool is one varint byte, so the cost is fixed at tag plus one; only true
                // reaches this line.
                size += 1 + 1;
            }
            if (IsHovered != false) {
                size += 1 + 1;
            }
            if (Source != ActivationMethod.Unknown) {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)Source);
            }
            if (PosX != 0) {
                // Two tag bytes plus the value: PosX = 100 fits one varint byte for 3 bytes in
                // total, while PosX = -5 costs 2 + 10 = 12.
                size += 2 + CodedOutputStream.ComputeInt32Size(PosX);
            }
            if (PosY != 0) {
                size += 2 + CodedOutputStream.ComputeInt32Size(PosY);
            }
            if (BytesSent != 0L) {
                size += 2 + CodedOutputStream.ComputeInt64Size(BytesSent);
            }
            if (ScrollDepth != 0) {
                size += 2 + CodedOutputStream.ComputeInt32Size(ScrollDepth);
            }
            if (ClickCount != 0) {
                size += 2 + CodedOutputStream.ComputeInt32Size(ClickCount);
            }
            if (Sequence != 0L) {
                size += 2 + CodedOutputStream.ComputeInt64Size(Sequence);
            }
            if (Attempts != 0) {
                size += 2 + CodedOutputStream.ComputeInt32Size(Attempts);
            }
            if (Rank != 0) {
                size += 2 + CodedOutputStream.ComputeInt32Size(Rank);
            }
            if (BytesReceived != 0L) {
                size += 2 + CodedOutputStream.ComputeInt64Size(BytesReceived);
            }
            if (Priority != 0) {
                size += 2 + CodedOutputStream.ComputeInt32Size(Priority);
            }
            if (CloseReason != Codes.CloseReason.Unknown) {
                size += 2 + CodedOutputStream.ComputeEnumSize((int)CloseReason);
            }
            if (IsFinal != false) {
                size += 2 + 1;
            }
            // Counted last, matching its position at the end of InternalWriteTo.
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        /// <summary>
        /// Copies only the fields of other that are not at their default, so a default in other can
        /// never clear a value here. Merging an instance with ShownAtMs 0 into one with ShownAtMs
        /// 500 leaves 500. A null other is ignored.
        /// </summary>
        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(PopoverInteraction other) {
            if (other == null) {
                return;
            }
            if (other.Name.Length != 0) {
                // Goes through the setter. other.Name cannot be null, because its field starts as
                // an empty string and its setter rejects null.
                Name = other.Name;
            }
            if (other.ShownAtMs != 0L) {
                ShownAtMs = other.ShownAtMs;
            }
            if (other.ClosedAtMs != 0L) {
                ClosedAtMs = other.ClosedAtMs;
            }
            if (other.FirstInteractionMs != 0L) {
                FirstInteractionMs = other.FirstInteractionMs;
            }
            if (other.LastInteractionMs != 0L) {
                LastInteractionMs = other.LastInteractionMs;
            }
            if (other.DurationMs != 0L) {
                DurationMs = other.DurationMs;
            }
            if (other.TimeoutMs != 0L) {
                TimeoutMs = other.TimeoutMs;
            }
            if (other.RetryCount != 0L) {
                RetryCount = other.RetryCount;
            }
            if (other.SessionId != 0L) {
                SessionId = other.SessionId;
            }
            if (other.Width != 0) {
                Width = other.Width;
            }
            if (other.Height != 0L) {
                Height = other.Height;
            }
            // An Outcome of Completed in other cannot replace a different outcome here, since
            // Completed is the default and is skipped.
            if (other.Outcome != Codes.Outcome.Completed) {
                Outcome = other.Outcome;
            }
            if (other.IsPinned != false) {
                IsPinned = other.IsPinned;
            }
            if (other.IsHovered != false) {
                IsHovered = other.IsHovered;
            }
            if (other.Source != ActivationMethod.Unknown) {
                Source = other.Source;
            }
            if (other.PosX != 0) {
                PosX = other.PosX;
            }
            if (other.PosY != 0) {
                PosY = other.PosY;
            }
            if (other.BytesSent != 0L) {
                BytesSent = other.BytesSent;
            }
            if (other.ScrollDepth != 0) {
                ScrollDepth = other.ScrollDepth;
            }
            if (other.ClickCount != 0) {
                ClickCount = other.ClickCount;
            }
            if (other.Sequence != 0L) {
                Sequence = other.Sequence;
            }
            if (other.Attempts != 0) {
                Attempts = other.Attempts;
            }
            if (other.Rank != 0) {
                Rank = other.Rank;
            }
            if (other.BytesReceived != 0L) {
                BytesReceived = other.BytesReceived;
            }
            if (other.Priority != 0) {
                Priority = other.Priority;
            }
            if (other.CloseReason != Codes.CloseReason.Unknown) {
                CloseReason = other.CloseReason;
            }
            if (other.IsFinal != false) {
                IsFinal = other.IsFinal;
            }
            // Combines the two unknown-field sets; when other has none, this instance's set is
            // kept as it is.
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// Merges fields read from the stream into this instance through InternalMergeFrom. Fields
        /// absent from the input keep their current values.
        /// </summary>
        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(CodedInputStream input) {
            input.ReadRawMessage(this);
        }

        /// <summary>
        /// Reads tags until ReadTag returns 0, which marks the end of the input or of the current
        /// length-limited message. Each known tag assigns its property, so a field that occurs
        /// twice keeps its last value. Unlike MergeFrom(PopoverInteraction), a value read from the
        /// wire is assigned even when it is the default, so an explicit ShownAtMs of 0 replaces an
        /// earlier 500.
        /// </summary>
        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void IBufferMessage.InternalMergeFrom(ref ParseContext input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                // The low three bits of a tag hold the wire type, and 4 marks the end of a group,
                // so the loop stops instead of reading it as a field.
                if ((tag & 7) == 4) {
                    // Abort on any end group tag.
                    return;
                }
                switch (tag) {
                    default:
                        // Unrecognised tags are stored as unknown fields rather than dropped, and
                        // InternalWriteTo writes them again. This includes a known field number
                        // with a different wire type, such as field 2 arriving as tag 17 (wire
                        // type 1).
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10: {
                        // ReadString decodes a length-prefixed UTF-8 string and never yields null,
                        // so the setter's null check passes.
                        Name = input.ReadString();
                        break;
                    }
                    case 16: {
                        ShownAtMs = input.ReadInt64();
                        break;
                    }
                    case 24: {
                        ClosedAtMs = input.ReadInt64();
                        break;
                    }
                    case 32: {
                        FirstInteractionMs = input.ReadInt64();
                        break;
                    }
                    case 40: {
                        LastInteractionMs = input.ReadInt64();
                        break;
                    }
                    case 48: {
                        DurationMs = input.ReadInt64();
                        break;
                    }
                    case 56: {
                        TimeoutMs = input.ReadInt64();
                        break;
                    }
                    case 64: {
                        RetryCount = input.ReadInt64();
                        break;
                    }
                    case 72: {
                        SessionId = input.ReadInt64();
                        break;
                    }
                    case 80: {
                        Width = input.ReadInt32();
                        break;
                    }
                    case 88: {
                        Height = input.ReadInt64();
                        break;
                    }
                    case 96: {
                        // The raw number is cast with no check that Outcome names it. An unnamed
                        // value such as 7 is kept and later written back, since it differs from
                        // Completed.
                        Outcome = (Codes.Outcome)input.ReadEnum();
                        break;
                    }
                    case 104: {
                        IsPinned = input.ReadBool();
                        break;
                    }
                    case 112: {
                        IsHovered = input.ReadBool();
                        break;
                    }
                    case 120: {
                        Source = (ActivationMethod)input.ReadEnum();
                        break;
                    }
                    // ReadTag returns the decoded tag value, so the two bytes 0x80 0x01 written
                    // for field 16 arrive here as 128.
                    case 128: {
                        PosX = input.ReadInt32();
                        break;
                    }
                    case 136: {
                        PosY = input.ReadInt32();
                        break;
                    }
                    case 144: {
                        BytesSent = input.ReadInt64();
                        break;
                    }
                    case 152: {
                        ScrollDepth = input.ReadInt32();
                        break;
                    }
                    case 160: {
                        ClickCount = input.ReadInt32();
                        break;
                    }
                    case 168: {
                        Sequence = input.ReadInt64();
                        break;
                    }
                    case 176: {
                        Attempts = input.ReadInt32();
                        break;
                    }
                    case 184: {
                        Rank = input.ReadInt32();
                        break;
                    }
                    case 192: {
                        BytesReceived = input.ReadInt64();
                        break;
                    }
                    case 200: {
                        Priority = input.ReadInt32();
                        break;
                    }
                    case 208: {
                        CloseReason = (Codes.CloseReason)input.ReadEnum();
                        break;
                    }
                    // A bool is read from a varint, and any nonzero value becomes true.
                    case 216: {
                        IsFinal = input.ReadBool();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Starts as the empty string so Name is never null, even on an instance that was never
        /// parsed or set.
        /// </summary>
        private string name_ = "";
        private long shownAtMs_;
        private long closedAtMs_;
        private long firstInteractionMs_;
        private long lastInteractionMs_;
        private long durationMs_;
        private long timeoutMs_;
        private long retryCount_;
        private long sessionId_;
        private int width_;
        private long height_;
        /// <summary>
        /// The explicit initialisers equal the zero members, the same values the enum fields would
        /// get by default.
        /// </summary>
        private Codes.Outcome outcome_ = Codes.Outcome.Completed;
        private bool isPinned_;
        private bool isHovered_;
        private ActivationMethod source_ = ActivationMethod.Unknown;
        private int posX_;
        private int posY_;
        private long bytesSent_;
        private int scrollDepth_;
        private int clickCount_;
        private long sequence_;
        private int attempts_;
        private int rank_;
        private long bytesReceived_;
        private int priority_;
        private Codes.CloseReason closeReason_ = Codes.CloseReason.Unknown;
        private bool isFinal_;
        /// <summary>
        /// Stays null until a parse meets an unrecognised tag or a merge brings unknown fields in.
        /// Each use in this class either checks for null or passes the set to a static helper that
        /// accepts null.
        /// </summary>
        private UnknownFieldSet _unknownFields;

        /// <summary>
        /// Groups the two nested enums. In each one, the member numbered 0 is the default that the
        /// presence checks throughout the class compare against.
        /// </summary>
        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static class Codes {
            /// <summary>
            /// OriginalName keeps the schema's name for each member. The numbers are what goes on
            /// the wire, so renumbering a member changes how previously written data reads back.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
            public enum Outcome {
                [Google.Protobuf.Reflection.OriginalNameAttribute("OUTCOME_COMPLETED")]
                Completed = 0,
                [Google.Protobuf.Reflection.OriginalNameAttribute("OUTCOME_USER_CANCEL")]
                UserCancel = 1,
                [Google.Protobuf.Reflection.OriginalNameAttribute("OUTCOME_TIMEOUT")]
                Timeout = 2,
                [Google.Protobuf.Reflection.OriginalNameAttribute("OUTCOME_SUPERSEDED")]
                Superseded = 3,
                [Google.Protobuf.Reflection.OriginalNameAttribute("OUTCOME_NETWORK_ERROR")]
                NetworkError = 4,
            }

            /// <summary>
            /// Unknown, numbered 0, is the default and is never written. The other members are
            /// written as their numbers 1 to 4.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
            public enum CloseReason {
                [Google.Protobuf.Reflection.OriginalNameAttribute("POPOVER_CLOSE_UNKNOWN")]
                Unknown = 0,
                [Google.Protobuf.Reflection.OriginalNameAttribute("POPOVER_CLOSE_SELECTED_TEXT_HOTKEY")]
                SelectedTextHotkey = 1,
                [Google.Protobuf.Reflection.OriginalNameAttribute("POPOVER_CLOSE_CAPTURED_TEXT_HOTKEY")]
                CapturedTextHotkey = 2,
                [Google.Protobuf.Reflection.OriginalNameAttribute("POPOVER_CLOSE_ANALYZE_PRESET_HOTKEY")]
                AnalyzePresetHotkey = 3,
                [Google.Protobuf.Reflection.OriginalNameAttribute("POPOVER_CLOSE_NO_HOTKEY")]
                NoHotkey = 4,
            }
        }

        /// <summary>
        /// Supplies the creation delegate for _parser; each Create call returns a new empty message
        /// for one parse.
        /// </summary>
        [Serializable]
        private sealed class MessageFactory {
            public static readonly MessageFactory Instance = new MessageFactory();

            public MessageFactory() {
            }

            /// <summary>
            /// Returns a fresh instance with all fields at their defaults and no unknown fields.
            /// </summary>
            internal PopoverInteraction Create() {
                return new PopoverInteraction();
            }
        }

        /// <summary>
        /// Built once for the type from the factory's Create method; the Parser property returns
        /// this same instance every time.
        /// </summary>
        private static readonly MessageParser<PopoverInteraction> _parser = new MessageParser<PopoverInteraction>(MessageFactory.Instance.Create);
    }
}
