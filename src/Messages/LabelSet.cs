/*
 * Holds a message made of fourteen string lists, one list of TextValidationRule values and one
 * single string, and converts it to and from the protocol buffer wire format. Reading goes through
 * InternalMergeFrom, which sends each tag to the matching list or to Comment and keeps any tag it
 * does not recognize in _unknownFields. Writing goes through InternalWriteTo in field-number order
 * and then appends those unknown fields, so they survive a round trip. CalculateSize must count
 * exactly the bytes InternalWriteTo emits. A change to one field therefore needs the same change
 * in Equals, GetHashCode, MergeFrom, the copy constructor and the parse switch.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace App.Messages;

/// <summary>
/// The type is sealed, so the equality, hashing and merge methods below cover all of its state;
/// there is no subclass state for them to miss.
/// </summary>
[global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
public sealed class LabelSet : pb::IMessage<LabelSet>
    , pb::IMessage
    , pb::IDeepCloneable<LabelSet>
    , pb::IBufferMessage
{
    /// <summary>
    /// One parser is shared by all callers; its factory builds an empty LabelSet, which parsing
    /// then fills through MergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<LabelSet> _parser = new pb::MessageParser<LabelSet>(() => new LabelSet());
    /// <summary>
    /// Holds fields read from the wire whose tags match none of the parse cases. It stays null
    /// until the first such field arrives, so every use either checks for null or passes it to an
    /// UnknownFieldSet helper that accepts null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<LabelSet> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Code that needs the message descriptor, for reflection or descriptor-driven formatting,
      // gets a NotSupportedException here rather than a descriptor.
      get { throw new global::System.NotSupportedException("descriptors stripped"); }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public LabelSet() {
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public LabelSet(LabelSet other) : this() {
      // Each list is cloned, so later edits to either message's lists do not reach the other.
      // Comment is assigned directly because strings are immutable, and the unknown fields are
      // cloned as well.
      names_ = other.names_.Clone();
      titles_ = other.titles_.Clone();
      codes_ = other.codes_.Clone();
      aliases_ = other.aliases_.Clone();
      links_ = other.links_.Clone();
      comment_ = other.comment_;
      owners_ = other.owners_.Clone();
      readers_ = other.readers_.Clone();
      writers_ = other.writers_.Clone();
      editors_ = other.editors_.Clone();
      groups_ = other.groups_.Clone();
      notes_ = other.notes_.Clone();
      sources_ = other.sources_.Clone();
      targets_ = other.targets_.Clone();
      regions_ = other.regions_.Clone();
      extras_ = other.extras_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public LabelSet Clone() {
      // Returns a deep copy through the copy constructor, so the copy shares no lists with this
      // message.
      return new LabelSet(this);
    }

    /// <summary>
    /// Tag 10 is (1 &lt;&lt; 3) | 2, which means field 1 with wire type 2 (length-delimited). Every
    /// string-list codec below follows the same pattern: 18 is field 2 and 130 is field 16.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_names_codec
        = pb::FieldCodec.ForString(10);
    /// <summary>
    /// The field is readonly, so callers change the contents through Names in place and cannot swap
    /// in another list; the other lists work the same way.
    /// </summary>
    private readonly pbc::RepeatedField<string> names_ = new pbc::RepeatedField<string>();

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<string> Names {
      get { return names_; }
    }

    private static readonly pb::FieldCodec<string> _repeated_titles_codec
        = pb::FieldCodec.ForString(18);
    private readonly pbc::RepeatedField<string> titles_ = new pbc::RepeatedField<string>();

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<string> Titles {
      get { return titles_; }
    }

    private static readonly pb::FieldCodec<string> _repeated_codes_codec
        = pb::FieldCodec.ForString(26);
    private readonly pbc::RepeatedField<string> codes_ = new pbc::RepeatedField<string>();

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<string> Codes {
      get { return codes_; }
    }

    private static readonly pb::FieldCodec<string> _repeated_aliases_codec
        = pb::FieldCodec.ForString(34);
    private readonly pbc::RepeatedField<string> aliases_ = new pbc::RepeatedField<string>();

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<string> Aliases {
      get { return aliases_; }
    }

    private static readonly pb::FieldCodec<string> _repeated_links_codec
        = pb::FieldCodec.ForString(42);
    private readonly pbc::RepeatedField<string> links_ = new pbc::RepeatedField<string>();

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<string> Links {
      get { return links_; }
    }

    /// <summary>
    /// Starts as an empty string and never becomes null, because the setter rejects null. An empty
    /// comment counts as unset: it is not written, hashed or merged over another value.
    /// </summary>
    private string comment_ = "";
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Comment {
      get { return comment_; }
      set {
        // CheckNotNull throws ArgumentNullException on null, so Comment = null fails at the
        // assignment and never fails later during writing.
        comment_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    private static readonly pb::FieldCodec<string> _repeated_owners_codec
        = pb::FieldCodec.ForString(58);
    private readonly pbc::RepeatedField<string> owners_ = new pbc::RepeatedField<string>();

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<string> Owners {
      get { return owners_; }
    }

    private static readonly pb::FieldCodec<string> _repeated_readers_codec
        = pb::FieldCodec.ForString(66);
    private readonly pbc::RepeatedField<string> readers_ = new pbc::RepeatedField<string>();

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<string> Readers {
      get { return readers_; }
    }

    private static readonly pb::FieldCodec<string> _repeated_writers_codec
        = pb::FieldCodec.ForString(74);
    private readonly pbc::RepeatedField<string> writers_ = new pbc::RepeatedField<string>();

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<string> Writers {
      get { return writers_; }
    }

    private static readonly pb::FieldCodec<string> _repeated_editors_codec
        = pb::FieldCodec.ForString(82);
    private readonly pbc::RepeatedField<string> editors_ = new pbc::RepeatedField<string>();

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<string> Editors {
      get { return editors_; }
    }

    private static readonly pb::FieldCodec<string> _repeated_groups_codec
        = pb::FieldCodec.ForString(90);
    private readonly pbc::RepeatedField<string> groups_ = new pbc::RepeatedField<string>();

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<string> Groups {
      get { return groups_; }
    }

    private static readonly pb::FieldCodec<string> _repeated_notes_codec
        = pb::FieldCodec.ForString(98);
    private readonly pbc::RepeatedField<string> notes_ = new pbc::RepeatedField<string>();

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<string> Notes {
      get { return notes_; }
    }

    private static readonly pb::FieldCodec<string> _repeated_sources_codec
        = pb::FieldCodec.ForString(106);
    private readonly pbc::RepeatedField<string> sources_ = new pbc::RepeatedField<string>();

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<string> Sources {
      get { return sources_; }
    }

    private static readonly pb::FieldCodec<string> _repeated_targets_codec
        = pb::FieldCodec.ForString(114);
    private readonly pbc::RepeatedField<string> targets_ = new pbc::RepeatedField<string>();

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<string> Targets {
      get { return targets_; }
    }

    /// <summary>
    /// Tag 122 is (15 &lt;&lt; 3) | 2, so on write the enum values go out packed into one
    /// length-delimited block. Each value is stored as its int and cast back on read, so an int
    /// with no named TextValidationRule member is still kept as that number.
    /// </summary>
    private static readonly pb::FieldCodec<TextValidationRule> _repeated_regions_codec
        = pb::FieldCodec.ForEnum(122, x => (int) x, x => (TextValidationRule) x);
    private readonly pbc::RepeatedField<TextValidationRule> regions_ = new pbc::RepeatedField<TextValidationRule>();

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<TextValidationRule> Regions {
      get { return regions_; }
    }

    /// <summary>
    /// Tag 130 is above 127, so it takes two bytes as a varint; the list's own CalculateSize counts
    /// that larger tag.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_extras_codec
        = pb::FieldCodec.ForString(130);
    private readonly pbc::RepeatedField<string> extras_ = new pbc::RepeatedField<string>();

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<string> Extras {
      get { return extras_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as LabelSet);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(LabelSet other) {
      // A null argument is never equal, which also covers Equals(object) being passed something
      // other than a LabelSet.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // When both references point to the same message, the result is true without comparing any
      // fields.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // List equality compares the counts and then the elements in order, so the same strings in a
      // different order make two messages unequal.
      if(!names_.Equals(other.names_)) return false;
      if(!titles_.Equals(other.titles_)) return false;
      if(!codes_.Equals(other.codes_)) return false;
      if(!aliases_.Equals(other.aliases_)) return false;
      if(!links_.Equals(other.links_)) return false;
      if (Comment != other.Comment) return false;
      if(!owners_.Equals(other.owners_)) return false;
      if(!readers_.Equals(other.readers_)) return false;
      if(!writers_.Equals(other.writers_)) return false;
      if(!editors_.Equals(other.editors_)) return false;
      if(!groups_.Equals(other.groups_)) return false;
      if(!notes_.Equals(other.notes_)) return false;
      if(!sources_.Equals(other.sources_)) return false;
      if(!targets_.Equals(other.targets_)) return false;
      if(!regions_.Equals(other.regions_)) return false;
      if(!extras_.Equals(other.extras_)) return false;
      // Unknown fields take part in equality, so two messages with the same known fields but
      // different unrecognized data are unequal. Two null sets compare equal through the static
      // object.Equals.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts from 1 and XORs in a hash for each field, so messages that Equals reports as equal
      // produce the same hash.
      int hash = 1;
      hash ^= names_.GetHashCode();
      hash ^= titles_.GetHashCode();
      hash ^= codes_.GetHashCode();
      hash ^= aliases_.GetHashCode();
      hash ^= links_.GetHashCode();
      // An empty Comment is left out of the hash, in line with treating it as unset everywhere
      // else.
      if (Comment.Length != 0) hash ^= Comment.GetHashCode();
      hash ^= owners_.GetHashCode();
      hash ^= readers_.GetHashCode();
      hash ^= writers_.GetHashCode();
      hash ^= editors_.GetHashCode();
      hash ^= groups_.GetHashCode();
      hash ^= notes_.GetHashCode();
      hash ^= sources_.GetHashCode();
      hash ^= targets_.GetHashCode();
      hash ^= regions_.GetHashCode();
      hash ^= extras_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage leads back into InternalWriteTo below through the buffer-based write path.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // A list writes nothing when it is empty. Otherwise each string element gets its own tag
      // followed by a length-prefixed value.
      names_.WriteTo(ref output, _repeated_names_codec);
      titles_.WriteTo(ref output, _repeated_titles_codec);
      codes_.WriteTo(ref output, _repeated_codes_codec);
      aliases_.WriteTo(ref output, _repeated_aliases_codec);
      links_.WriteTo(ref output, _repeated_links_codec);
      // Comment is field 6 with tag 50, so it is written between the field 5 and field 7 lists to
      // keep the output in field-number order. An empty comment is left out entirely, and a reader
      // sees that the same as an unset one.
      if (Comment.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(Comment);
      }
      owners_.WriteTo(ref output, _repeated_owners_codec);
      readers_.WriteTo(ref output, _repeated_readers_codec);
      writers_.WriteTo(ref output, _repeated_writers_codec);
      editors_.WriteTo(ref output, _repeated_editors_codec);
      groups_.WriteTo(ref output, _repeated_groups_codec);
      notes_.WriteTo(ref output, _repeated_notes_codec);
      sources_.WriteTo(ref output, _repeated_sources_codec);
      targets_.WriteTo(ref output, _repeated_targets_codec);
      // The regions list uses its codec's packed tag 122, so all of its values share one tag and
      // one length prefix.
      regions_.WriteTo(ref output, _repeated_regions_codec);
      extras_.WriteTo(ref output, _repeated_extras_codec);
      // Unknown fields go last, after every known field, in the form they were read.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Each term must match one write above, or the length prefix of an enclosing message would
      // disagree with the bytes actually written.
      int size = 0;
      size += names_.CalculateSize(_repeated_names_codec);
      size += titles_.CalculateSize(_repeated_titles_codec);
      size += codes_.CalculateSize(_repeated_codes_codec);
      size += aliases_.CalculateSize(_repeated_aliases_codec);
      size += links_.CalculateSize(_repeated_links_codec);
      if (Comment.Length != 0) {
        // The 1 is the one-byte tag 50. ComputeStringSize adds the length prefix and the UTF-8
        // byte count, so "abc" gives 1 + 1 + 3 = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Comment);
      }
      size += owners_.CalculateSize(_repeated_owners_codec);
      size += readers_.CalculateSize(_repeated_readers_codec);
      size += writers_.CalculateSize(_repeated_writers_codec);
      size += editors_.CalculateSize(_repeated_editors_codec);
      size += groups_.CalculateSize(_repeated_groups_codec);
      size += notes_.CalculateSize(_repeated_notes_codec);
      size += sources_.CalculateSize(_repeated_sources_codec);
      size += targets_.CalculateSize(_repeated_targets_codec);
      size += regions_.CalculateSize(_repeated_regions_codec);
      size += extras_.CalculateSize(_repeated_extras_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(LabelSet other) {
      // Merging a null message leaves this one unchanged and throws nothing.
      if (other == null) {
        return;
      }
      // Lists are appended, not replaced: merging a message whose Names is [a] into one whose
      // Names is [b] gives [b, a].
      names_.Add(other.names_);
      titles_.Add(other.titles_);
      codes_.Add(other.codes_);
      aliases_.Add(other.aliases_);
      links_.Add(other.links_);
      // A non-empty incoming Comment overwrites the current one, and an empty one leaves it in
      // place, so a merge can never clear Comment.
      if (other.Comment.Length != 0) {
        Comment = other.Comment;
      }
      owners_.Add(other.owners_);
      readers_.Add(other.readers_);
      writers_.Add(other.writers_);
      editors_.Add(other.editors_);
      groups_.Add(other.groups_);
      notes_.Add(other.notes_);
      sources_.Add(other.sources_);
      targets_.Add(other.targets_);
      regions_.Add(other.regions_);
      extras_.Add(other.extras_);
      // The unknown fields of both messages are combined, and the result stays null only if both
      // sides are null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage leads into InternalMergeFrom below. Fields that are already set are kept
      // and extended, not reset first.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or at the end of the current length-limited
      // message, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        // Wire type 4 closes a group, so returning here leaves that tag to the caller that opened
        // the group.
        if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        switch(tag) {
          default:
            // Any tag that is not matched is kept rather than dropped. This includes a known field
            // number with an unexpected wire type, such as tag 8 for field 1 sent as a varint.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Reads the value for this tag and appends it, so tag-10 entries spread across the
            // input all add up in Names.
            names_.AddEntriesFrom(ref input, _repeated_names_codec);
            break;
          }
          case 18: {
            titles_.AddEntriesFrom(ref input, _repeated_titles_codec);
            break;
          }
          case 26: {
            codes_.AddEntriesFrom(ref input, _repeated_codes_codec);
            break;
          }
          case 34: {
            aliases_.AddEntriesFrom(ref input, _repeated_aliases_codec);
            break;
          }
          case 42: {
            links_.AddEntriesFrom(ref input, _repeated_links_codec);
            break;
          }
          case 50: {
            // A later field 6 on the wire replaces an earlier one, so the last occurrence wins.
            Comment = input.ReadString();
            break;
          }
          case 58: {
            owners_.AddEntriesFrom(ref input, _repeated_owners_codec);
            break;
          }
          case 66: {
            readers_.AddEntriesFrom(ref input, _repeated_readers_codec);
            break;
          }
          case 74: {
            writers_.AddEntriesFrom(ref input, _repeated_writers_codec);
            break;
          }
          case 82: {
            editors_.AddEntriesFrom(ref input, _repeated_editors_codec);
            break;
          }
          case 90: {
            groups_.AddEntriesFrom(ref input, _repeated_groups_codec);
            break;
          }
          case 98: {
            notes_.AddEntriesFrom(ref input, _repeated_notes_codec);
            break;
          }
          case 106: {
            sources_.AddEntriesFrom(ref input, _repeated_sources_codec);
            break;
          }
          case 114: {
            targets_.AddEntriesFrom(ref input, _repeated_targets_codec);
            break;
          }
          // Both encodings of field 15 are accepted. Tag 122 is the packed length-delimited form,
          // and tag 120 is (15 << 3) | 0, a single unpacked varint. AddEntriesFrom tells them
          // apart from the tag.
          case 122:
          case 120: {
            regions_.AddEntriesFrom(ref input, _repeated_regions_codec);
            break;
          }
          case 130: {
            // Reads field 16 with its two-byte tag 130; values with this tag append to Extras even
            // when they are separated by other fields.
            extras_.AddEntriesFrom(ref input, _repeated_extras_codec);
            break;
          }
        }
      }
    }
}
