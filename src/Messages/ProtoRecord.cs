/*
 * Holds one record of scalar, enum, byte, nested-message and list fields and converts it to and
 * from the Protocol Buffers binary wire format with per-field code rather than reflection. Values
 * come in through the property setters, through MergeFrom from another record, or through
 * InternalMergeFrom, which reads tags from a ParseContext and dispatches on each one. Values go
 * out through InternalWriteTo, whose exact byte count CalculateSize must predict. A field holding
 * its default (empty string or bytes, zero, false, null message, empty list) is never written,
 * never copied by MergeFrom and never hashed, so a default value and an absent field look the
 * same. Tags the parser does not recognize are kept in _unknownFields and written back after the
 * known fields, and they take part in equality, hashing, sizing, cloning and merging.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS1573, CS8073, CS3016, CS0078, CS8981, IDE0079, IDE1006, IDE1007
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace Messages {

  #region Messages
  /// <summary>
  /// Sealed message type in which one table of field numbers is spread across several methods. Each
  /// field's tag appears in InternalWriteTo, CalculateSize and InternalMergeFrom. A change to any
  /// field must be made in all three, and also in the copy constructor, Equals, GetHashCode and
  /// MergeFrom, or the parts stop agreeing.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class ProtoRecord : pb::IMessage<ProtoRecord>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Receives every tag that InternalMergeFrom reads but matches no case. It stays null until the
    /// first such tag arrives, which is why each use either checks for null or passes it to an
    /// UnknownFieldSet helper that accepts null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// Shared parser for ParseFrom-style calls. It builds each result from an empty instance made
    /// by the factory in _parser and then fills that instance through MergeFrom.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<ProtoRecord> Parser { get { return _parser; } }

    /// <summary>
    /// Explicit implementation of IMessage.Descriptor. Anything that reaches for reflection
    /// metadata through this property gets a NotSupportedException, while the binary reading,
    /// writing, sizing and merging below never use it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { throw new global::System.NotSupportedException("descriptors stripped"); }
    }

    /// <summary>
    /// Leaves every field at its default: strings and byte fields empty, numbers and enums zero,
    /// flags false, nested messages null and lists empty.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ProtoRecord() {
    }

    /// <summary>
    /// Copy constructor behind Clone. Strings and ByteString values cannot change in place, so they
    /// are copied by reference. Nested messages and every list are cloned, so later edits to the
    /// copy do not show through in the source, and a null nested message stays null.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ProtoRecord(ProtoRecord other) : this() {
      identifier_ = other.identifier_;
      kind_ = other.kind_;
      status_ = other.status_;
      priority_ = other.priority_;
      name_ = other.name_;
      description_ = other.description_;
      location_ = other.location_;
      isActive_ = other.isActive_;
      reference_ = other.reference_;
      // The null check is needed because a null nested message means the field is absent, and
      // calling Clone on null would throw.
      details_ = other.details_ != null ? other.details_.Clone() : null;
      // Lists are readonly and set at declaration, so they are never null and are cloned without a
      // check.
      items_ = other.items_.Clone();
      codes_ = other.codes_.Clone();
      levels_ = other.levels_.Clone();
      owner_ = other.owner_;
      group_ = other.group_;
      entries_ = other.entries_.Clone();
      attachments_ = other.attachments_.Clone();
      payload_ = other.payload_;
      signature_ = other.signature_;
      segments_ = other.segments_.Clone();
      path_ = other.path_;
      target_ = other.target_;
      schedule_ = other.schedule_ != null ? other.schedule_.Clone() : null;
      category_ = other.category_;
      isEnabled_ = other.isEnabled_;
      options_ = other.options_ != null ? other.options_.Clone() : null;
      tags_ = other.tags_.Clone();
      timestamp_ = other.timestamp_;
      quantity_ = other.quantity_;
      weight_ = other.weight_;
      height_ = other.height_;
      color_ = other.color_;
      scale_ = other.scale_;
      label_ = other.label_;
      version_ = other.version_;
      alias_ = other.alias_;
      source_ = other.source_;
      destination_ = other.destination_;
      steps_ = other.steps_.Clone();
      isVisible_ = other.isVisible_;
      note_ = other.note_;
      comment_ = other.comment_;
      author_ = other.author_;
      reviewer_ = other.reviewer_;
      isArchived_ = other.isArchived_;
      metadata_ = other.metadata_ != null ? other.metadata_.Clone() : null;
      // Unknown fields are copied too, so a clone writes back the same unrecognized data as its
      // source. Cloning a null set yields null.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    /// Returns a deep copy by way of the copy constructor. Equals between the result and the source
    /// is true until either one changes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ProtoRecord Clone() {
      return new ProtoRecord(this);
    }

    /// <summary>
    /// String fields start empty and are never null, because the setter rejects null. This keeps
    /// every Length test in the writer, sizer, hasher and merger from throwing. Identifier is field
    /// 1 and is written under tag 10, which is 1 &lt;&lt; 3 | 2, with wire type 2 for
    /// length-delimited data.
    /// </summary>
    private string identifier_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Identifier {
      get { return identifier_; }
      set {
        // CheckNotNull throws ArgumentNullException on null. To clear the field, assign an empty
        // string, which also keeps it off the wire.
        identifier_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// Enum fields default to the member whose value is 0. Any value is stored as given, even one
    /// with no named member, and it is written as its integer. Only 0 is skipped on output. Kind is
    /// field 2, tag 16 = 2 &lt;&lt; 3 with varint wire type 0.
    /// </summary>
    private LanguageIdentifier kind_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public LanguageIdentifier Kind {
      get { return kind_; }
      set {
        kind_ = value;
      }
    }

    /// <summary>
    /// Status shares the LanguageIdentifier type with Kind but is field 3, tag 24.
    /// </summary>
    private LanguageIdentifier status_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public LanguageIdentifier Status {
      get { return status_; }
      set {
        status_ = value;
      }
    }

    /// <summary>
    /// Unlike Kind, Status and Category, this field uses ActivationMethod. It is field 4, tag 32.
    /// </summary>
    private ActivationMethod priority_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ActivationMethod Priority {
      get { return priority_; }
      set {
        priority_ = value;
      }
    }

    /// <summary>
    /// Name is field 5, tag 42. Description and Location follow as fields 6 and 7 with tags 50 and
    /// 58.
    /// </summary>
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    private string description_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Description {
      get { return description_; }
      set {
        description_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    private string location_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Location {
      get { return location_; }
      set {
        location_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// Written only when true, as field 8 with tag 64, so false and absent read back the same.
    /// </summary>
    private bool isActive_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool IsActive {
      get { return isActive_; }
      set {
        isActive_ = value;
      }
    }

    /// <summary>
    /// Reference is field 9, tag 74.
    /// </summary>
    private string reference_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Reference {
      get { return reference_; }
      set {
        reference_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// Nested message field with no null check on assignment. Assigning null clears it, and every
    /// writer, sizer, hasher and merger below skips a null value. It is field 10, tag 82.
    /// </summary>
    private ProtoRecord2 details_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ProtoRecord2 Details {
      get { return details_; }
      set {
        details_ = value;
      }
    }

    /// <summary>
    /// Lists expose only a getter over a readonly list, so callers add, remove or clear elements in
    /// place and the property is never null. Items and Attachments have the same element type but
    /// are separate fields, 11 and 18, with separate codecs.
    /// </summary>
    private readonly pbc::RepeatedField<global::App.Messages.Layout> items_ = new pbc::RepeatedField<global::App.Messages.Layout>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::App.Messages.Layout> Items {
      get { return items_; }
    }

    /// <summary>
    /// Int32 list written packed by its codec under tag 98 (field 12, wire type 2).
    /// InternalMergeFrom also accepts tag 96, the unpacked varint form of the same field.
    /// </summary>
    private readonly pbc::RepeatedField<int> codes_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<int> Codes {
      get { return codes_; }
    }

    /// <summary>
    /// Enum list, field 13. It is written packed under tag 106 and also read from the unpacked tag
    /// 104.
    /// </summary>
    private readonly pbc::RepeatedField<LanguageIdentifier> levels_ = new pbc::RepeatedField<LanguageIdentifier>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<LanguageIdentifier> Levels {
      get { return levels_; }
    }

    /// <summary>
    /// Owner is field 15, tag 122, which is the last tag that still fits in a single byte.
    /// </summary>
    private string owner_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Owner {
      get { return owner_; }
      set {
        owner_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// Group is field 16, the first field whose tag takes two bytes on the wire.
    /// </summary>
    private string group_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Group {
      get { return group_; }
      set {
        group_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// List of Measurement messages, field 17. Each element is written as its own tag-138 entry,
    /// because message elements are length-delimited and cannot be packed.
    /// </summary>
    private readonly pbc::RepeatedField<Measurement> entries_ = new pbc::RepeatedField<Measurement>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<Measurement> Entries {
      get { return entries_; }
    }

    private readonly pbc::RepeatedField<global::App.Messages.Layout> attachments_ = new pbc::RepeatedField<global::App.Messages.Layout>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::App.Messages.Layout> Attachments {
      get { return attachments_; }
    }

    /// <summary>
    /// Byte fields default to ByteString.Empty and reject null the same way strings do. An empty
    /// value is not written, so after parsing, empty and absent cannot be told apart. Payload is
    /// field 19, tag 154.
    /// </summary>
    private pb::ByteString payload_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pb::ByteString Payload {
      get { return payload_; }
      set {
        payload_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// Signature is field 20, tag 162.
    /// </summary>
    private pb::ByteString signature_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pb::ByteString Signature {
      get { return signature_; }
      set {
        signature_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// List of Envelope messages, field 21, one tag-170 entry per element.
    /// </summary>
    private readonly pbc::RepeatedField<Envelope> segments_ = new pbc::RepeatedField<Envelope>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<Envelope> Segments {
      get { return segments_; }
    }

    /// <summary>
    /// Path and Target are fields 22 and 23, tags 178 and 186.
    /// </summary>
    private string path_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Path {
      get { return path_; }
      set {
        path_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    private string target_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Target {
      get { return target_; }
      set {
        target_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// Nested ItemList, field 24, tag 194. Null means absent.
    /// </summary>
    private ItemList schedule_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ItemList Schedule {
      get { return schedule_; }
      set {
        schedule_ = value;
      }
    }

    /// <summary>
    /// Category is the third LanguageIdentifier field, field 25, tag 200.
    /// </summary>
    private LanguageIdentifier category_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public LanguageIdentifier Category {
      get { return category_; }
      set {
        category_ = value;
      }
    }

    /// <summary>
    /// IsEnabled is field 26, tag 208, and is written only when true.
    /// </summary>
    private bool isEnabled_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool IsEnabled {
      get { return isEnabled_; }
      set {
        isEnabled_ = value;
      }
    }

    /// <summary>
    /// Nested ClientSettings, field 27, tag 218. Null means absent.
    /// </summary>
    private ClientSettings options_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ClientSettings Options {
      get { return options_; }
      set {
        options_ = value;
      }
    }

    /// <summary>
    /// String list, field 28. Each element is written as its own tag-226 entry, because strings
    /// cannot be packed.
    /// </summary>
    private readonly pbc::RepeatedField<string> tags_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<string> Tags {
      get { return tags_; }
    }

    /// <summary>
    /// Written as a varint by WriteInt64, so a negative value takes ten bytes. ComputeInt64Size
    /// gives the same count for CalculateSize. This is field 29, tag 232.
    /// </summary>
    private long timestamp_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long Timestamp {
      get { return timestamp_; }
      set {
        timestamp_ = value;
      }
    }

    /// <summary>
    /// Written with WriteInt32 as field 30, tag 240. A negative value is sign-extended and takes
    /// ten bytes on the wire.
    /// </summary>
    private int quantity_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Quantity {
      get { return quantity_; }
      set {
        quantity_ = value;
      }
    }

    /// <summary>
    /// Float fields use fixed four-byte encoding (wire type 5), which is why CalculateSize adds a
    /// constant 4 for each non-zero value. Weight is field 31.
    /// </summary>
    private float weight_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public float Weight {
      get { return weight_; }
      set {
        weight_ = value;
      }
    }

    /// <summary>
    /// Height is field 32, encoded as tag 261.
    /// </summary>
    private float height_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public float Height {
      get { return height_; }
      set {
        height_ = value;
      }
    }

    /// <summary>
    /// Color is field 33, tag 266.
    /// </summary>
    private string color_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Color {
      get { return color_; }
      set {
        color_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// Scale is field 34, tag 277, with the same fixed four-byte encoding as Weight and Height.
    /// </summary>
    private float scale_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public float Scale {
      get { return scale_; }
      set {
        scale_ = value;
      }
    }

    /// <summary>
    /// Label, Version, Alias, Source and Destination are fields 35 to 39, with tags 282, 290, 298,
    /// 306 and 314.
    /// </summary>
    private string label_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Label {
      get { return label_; }
      set {
        label_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    private string version_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Version {
      get { return version_; }
      set {
        version_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    private string alias_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Alias {
      get { return alias_; }
      set {
        alias_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    private string source_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Source {
      get { return source_; }
      set {
        source_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    private string destination_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Destination {
      get { return destination_; }
      set {
        destination_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// Enum list, field 40. It is written packed under tag 322 (40 &lt;&lt; 3 | 2) and also read
    /// from the unpacked tag 320.
    /// </summary>
    private readonly pbc::RepeatedField<global::App.Messages.ScriptIdentifier> steps_ = new pbc::RepeatedField<global::App.Messages.ScriptIdentifier>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::App.Messages.ScriptIdentifier> Steps {
      get { return steps_; }
    }

    /// <summary>
    /// IsVisible is field 41, tag 328, and is written only when true.
    /// </summary>
    private bool isVisible_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool IsVisible {
      get { return isVisible_; }
      set {
        isVisible_ = value;
      }
    }

    /// <summary>
    /// Note, Comment, Author and the next string field are fields 42 to 45, with tags 338, 346, 354
    /// and 362.
    /// </summary>
    private string note_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Note {
      get { return note_; }
      set {
        note_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    private string comment_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Comment {
      get { return comment_; }
      set {
        comment_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    private string author_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Author {
      get { return author_; }
      set {
        author_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    private string reviewer_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Reviewer {
      get { return reviewer_; }
      set {
        reviewer_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// IsArchived is field 46, tag 368.
    /// </summary>
    private bool isArchived_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool IsArchived {
      get { return isArchived_; }
      set {
        isArchived_ = value;
      }
    }

    /// <summary>
    /// Nested PopoverInteraction, field 47, the highest field number here. Its tag 378 is written
    /// as the two bytes 250 and 2.
    /// </summary>
    private PopoverInteraction metadata_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PopoverInteraction Metadata {
      get { return metadata_; }
      set {
        metadata_ = value;
      }
    }

    /// <summary>
    /// Sends any object through the typed overload. A non-ProtoRecord becomes null through the as
    /// cast and so compares unequal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as ProtoRecord);
    }

    /// <summary>
    /// Compares fields in declaration order and returns at the first difference. Lists compare
    /// element by element in order. Nested messages compare through their own Equals, with null
    /// equal only to null. Unknown fields must match as well.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(ProtoRecord other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Identifier != other.Identifier) return false;
      if (Kind != other.Kind) return false;
      if (Status != other.Status) return false;
      if (Priority != other.Priority) return false;
      if (Name != other.Name) return false;
      if (Description != other.Description) return false;
      if (Location != other.Location) return false;
      if (IsActive != other.IsActive) return false;
      if (Reference != other.Reference) return false;
      // The static object.Equals handles null on either side: two nulls are equal, and one null is
      // not equal to a present message.
      if (!object.Equals(Details, other.Details)) return false;
      if(!items_.Equals(other.items_)) return false;
      if(!codes_.Equals(other.codes_)) return false;
      if(!levels_.Equals(other.levels_)) return false;
      if (Owner != other.Owner) return false;
      if (Group != other.Group) return false;
      if(!entries_.Equals(other.entries_)) return false;
      if(!attachments_.Equals(other.attachments_)) return false;
      if (Payload != other.Payload) return false;
      if (Signature != other.Signature) return false;
      if(!segments_.Equals(other.segments_)) return false;
      if (Path != other.Path) return false;
      if (Target != other.Target) return false;
      if (!object.Equals(Schedule, other.Schedule)) return false;
      if (Category != other.Category) return false;
      if (IsEnabled != other.IsEnabled) return false;
      if (!object.Equals(Options, other.Options)) return false;
      if(!tags_.Equals(other.tags_)) return false;
      if (Timestamp != other.Timestamp) return false;
      if (Quantity != other.Quantity) return false;
      // Floats are compared by bit pattern. Two NaNs with the same bits are equal, while 0.0 and
      // -0.0 are not, which is the opposite of the == operator in both cases.
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Weight, other.Weight)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Height, other.Height)) return false;
      if (Color != other.Color) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Scale, other.Scale)) return false;
      if (Label != other.Label) return false;
      if (Version != other.Version) return false;
      if (Alias != other.Alias) return false;
      if (Source != other.Source) return false;
      if (Destination != other.Destination) return false;
      if(!steps_.Equals(other.steps_)) return false;
      if (IsVisible != other.IsVisible) return false;
      if (Note != other.Note) return false;
      if (Comment != other.Comment) return false;
      if (Author != other.Author) return false;
      if (Reviewer != other.Reviewer) return false;
      if (IsArchived != other.IsArchived) return false;
      if (!object.Equals(Metadata, other.Metadata)) return false;
      // The static object.Equals is used here, so two null unknown sets are equal and a null set
      // never equals a non-null one.
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Starts at 1 and XORs in the hash of each non-default field, using the same skip tests as the
    /// writer. XOR ignores order and cancels repeats. With Name and Description both "x", their
    /// hashes cancel and give the same result as both empty, and swapping the values of two string
    /// fields leaves the hash unchanged. This only adds collisions, since equal records still hash
    /// alike.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (Identifier.Length != 0) hash ^= Identifier.GetHashCode();
      // Enums are tested against 0 because 0 is their default and is never written.
      if (Kind != 0) hash ^= Kind.GetHashCode();
      if (Status != 0) hash ^= Status.GetHashCode();
      if (Priority != 0) hash ^= Priority.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Description.Length != 0) hash ^= Description.GetHashCode();
      if (Location.Length != 0) hash ^= Location.GetHashCode();
      if (IsActive != false) hash ^= IsActive.GetHashCode();
      if (Reference.Length != 0) hash ^= Reference.GetHashCode();
      if (details_ != null) hash ^= Details.GetHashCode();
      // Lists are hashed without a check, over their elements in order.
      hash ^= items_.GetHashCode();
      hash ^= codes_.GetHashCode();
      hash ^= levels_.GetHashCode();
      if (Owner.Length != 0) hash ^= Owner.GetHashCode();
      if (Group.Length != 0) hash ^= Group.GetHashCode();
      hash ^= entries_.GetHashCode();
      hash ^= attachments_.GetHashCode();
      if (Payload.Length != 0) hash ^= Payload.GetHashCode();
      if (Signature.Length != 0) hash ^= Signature.GetHashCode();
      hash ^= segments_.GetHashCode();
      if (Path.Length != 0) hash ^= Path.GetHashCode();
      if (Target.Length != 0) hash ^= Target.GetHashCode();
      if (schedule_ != null) hash ^= Schedule.GetHashCode();
      if (Category != 0) hash ^= Category.GetHashCode();
      if (IsEnabled != false) hash ^= IsEnabled.GetHashCode();
      if (options_ != null) hash ^= Options.GetHashCode();
      hash ^= tags_.GetHashCode();
      if (Timestamp != 0L) hash ^= Timestamp.GetHashCode();
      if (Quantity != 0) hash ^= Quantity.GetHashCode();
      // Hashes the float's bits so the result agrees with the bitwise Equals. The != 0F test skips
      // both zeros. Skipping -0.0 only makes it hash like 0.0, which is allowed for values that
      // compare unequal.
      if (Weight != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Weight);
      if (Height != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Height);
      if (Color.Length != 0) hash ^= Color.GetHashCode();
      if (Scale != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Scale);
      if (Label.Length != 0) hash ^= Label.GetHashCode();
      if (Version.Length != 0) hash ^= Version.GetHashCode();
      if (Alias.Length != 0) hash ^= Alias.GetHashCode();
      if (Source.Length != 0) hash ^= Source.GetHashCode();
      if (Destination.Length != 0) hash ^= Destination.GetHashCode();
      hash ^= steps_.GetHashCode();
      if (IsVisible != false) hash ^= IsVisible.GetHashCode();
      if (Note.Length != 0) hash ^= Note.GetHashCode();
      if (Comment.Length != 0) hash ^= Comment.GetHashCode();
      if (Author.Length != 0) hash ^= Author.GetHashCode();
      if (Reviewer.Length != 0) hash ^= Reviewer.GetHashCode();
      if (IsArchived != false) hash ^= IsArchived.GetHashCode();
      if (metadata_ != null) hash ^= Metadata.GetHashCode();
      // Unknown fields count only once some tag has gone unrecognized.
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    /// <summary>
    /// Serializes through the library's buffered writer, which calls back into InternalWriteTo.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    /// <summary>
    /// Writes known fields in ascending field-number order, each as a pre-encoded tag followed by
    /// its value, skipping defaults, and then appends unknown fields. A tag is the varint of field
    /// number &lt;&lt; 3 | wire type. For example, 10 is field 1 with wire type 2, and 16 is field
    /// 2 with wire type 0.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Identifier.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Identifier);
      }
      if (Kind != 0) {
        output.WriteRawTag(16);
        output.WriteEnum((int) Kind);
      }
      if (Status != 0) {
        output.WriteRawTag(24);
        output.WriteEnum((int) Status);
      }
      if (Priority != 0) {
        output.WriteRawTag(32);
        output.WriteEnum((int) Priority);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Name);
      }
      if (Description.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(Description);
      }
      if (Location.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(Location);
      }
      if (IsActive != false) {
        output.WriteRawTag(64);
        output.WriteBool(IsActive);
      }
      if (Reference.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(Reference);
      }
      // A present nested message is written even when all its own fields are default, as tag 82
      // followed by a zero length, so its presence survives a round trip.
      if (details_ != null) {
        output.WriteRawTag(82);
        output.WriteMessage(Details);
      }
      // The codec for each list knows the list's tag and whether to pack it. An empty list writes
      // nothing.
      items_.WriteTo(ref output, _repeated_items_codec);
      codes_.WriteTo(ref output, _repeated_codes_codec);
      levels_.WriteTo(ref output, _repeated_levels_codec);
      if (Owner.Length != 0) {
        output.WriteRawTag(122);
        output.WriteString(Owner);
      }
      if (Group.Length != 0) {
        // 16 << 3 | 2 = 130, which needs two varint bytes: 130 (low seven bits 2 plus continuation
        // bit 128), then 1. Every later tag likewise takes two bytes.
        output.WriteRawTag(130, 1);
        output.WriteString(Group);
      }
      entries_.WriteTo(ref output, _repeated_entries_codec);
      attachments_.WriteTo(ref output, _repeated_attachments_codec);
      if (Payload.Length != 0) {
        output.WriteRawTag(154, 1);
        output.WriteBytes(Payload);
      }
      if (Signature.Length != 0) {
        output.WriteRawTag(162, 1);
        output.WriteBytes(Signature);
      }
      segments_.WriteTo(ref output, _repeated_segments_codec);
      if (Path.Length != 0) {
        output.WriteRawTag(178, 1);
        output.WriteString(Path);
      }
      if (Target.Length != 0) {
        output.WriteRawTag(186, 1);
        output.WriteString(Target);
      }
      if (schedule_ != null) {
        output.WriteRawTag(194, 1);
        output.WriteMessage(Schedule);
      }
      if (Category != 0) {
        output.WriteRawTag(200, 1);
        output.WriteEnum((int) Category);
      }
      if (IsEnabled != false) {
        output.WriteRawTag(208, 1);
        output.WriteBool(IsEnabled);
      }
      if (options_ != null) {
        output.WriteRawTag(218, 1);
        output.WriteMessage(Options);
      }
      tags_.WriteTo(ref output, _repeated_tags_codec);
      if (Timestamp != 0L) {
        output.WriteRawTag(232, 1);
        output.WriteInt64(Timestamp);
      }
      if (Quantity != 0) {
        output.WriteRawTag(240, 1);
        output.WriteInt32(Quantity);
      }
      if (Weight != 0F) {
        // Weight is field 31 with wire type 5: 31 << 3 | 5 = 253, encoded as 253 (125 + 128) and
        // then 1.
        output.WriteRawTag(253, 1);
        output.WriteFloat(Weight);
      }
      if (Height != 0F) {
        // Tag 261 (field 32, wire type 5) equals 5 + 2 × 128, so it encodes as 133 (5 + 128) and
        // then 2.
        output.WriteRawTag(133, 2);
        output.WriteFloat(Height);
      }
      if (Color.Length != 0) {
        output.WriteRawTag(138, 2);
        output.WriteString(Color);
      }
      if (Scale != 0F) {
        output.WriteRawTag(149, 2);
        output.WriteFloat(Scale);
      }
      if (Label.Length != 0) {
        output.WriteRawTag(154, 2);
        output.WriteString(Label);
      }
      if (Version.Length != 0) {
        output.WriteRawTag(162, 2);
        output.WriteString(Version);
      }
      if (Alias.Length != 0) {
        output.WriteRawTag(170, 2);
        output.WriteString(Alias);
      }
      if (Source.Length != 0) {
        output.WriteRawTag(178, 2);
        output.WriteString(Source);
      }
      if (Destination.Length != 0) {
        output.WriteRawTag(186, 2);
        output.WriteString(Destination);
      }
      steps_.WriteTo(ref output, _repeated_steps_codec);
      if (IsVisible != false) {
        output.WriteRawTag(200, 2);
        output.WriteBool(IsVisible);
      }
      if (Note.Length != 0) {
        output.WriteRawTag(210, 2);
        output.WriteString(Note);
      }
      if (Comment.Length != 0) {
        output.WriteRawTag(218, 2);
        output.WriteString(Comment);
      }
      if (Author.Length != 0) {
        output.WriteRawTag(226, 2);
        output.WriteString(Author);
      }
      if (Reviewer.Length != 0) {
        output.WriteRawTag(234, 2);
        output.WriteString(Reviewer);
      }
      if (IsArchived != false) {
        output.WriteRawTag(240, 2);
        output.WriteBool(IsArchived);
      }
      if (metadata_ != null) {
        output.WriteRawTag(250, 2);
        output.WriteMessage(Metadata);
      }
      if (_unknownFields != null) {
        // Unknown fields always come after the known ones, so data that was interleaved in the
        // input is regrouped on output.
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// Predicts the exact byte count that InternalWriteTo will produce, using the same
    /// default-skipping tests. When this record is nested in another message, the library writes
    /// this count as its length prefix, so a field changed in the writer but not here would leave
    /// that length wrong.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (Identifier.Length != 0) {
        // Each entry is the tag bytes plus the value size, and ComputeStringSize already includes
        // the length prefix. Identifier "abc" costs 1 + (1 + 3) = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Identifier);
      }
      if (Kind != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Kind);
      }
      if (Status != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Status);
      }
      if (Priority != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Priority);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Description.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Description);
      }
      if (Location.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Location);
      }
      if (IsActive != false) {
        // A true bool is one tag byte plus one value byte.
        size += 1 + 1;
      }
      if (Reference.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Reference);
      }
      if (details_ != null) {
        // An empty nested message still counts 1 + 1: its tag plus a zero length byte, matching
        // what the writer emits.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Details);
      }
      // Sizes of lists come from their codecs and already include tags and, for packed lists, the
      // length prefix. An empty list adds 0.
      size += items_.CalculateSize(_repeated_items_codec);
      size += codes_.CalculateSize(_repeated_codes_codec);
      size += levels_.CalculateSize(_repeated_levels_codec);
      if (Owner.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Owner);
      }
      if (Group.Length != 0) {
        // From field 16 on, each tag adds 2 bytes, matching pairs such as WriteRawTag(130, 1).
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Group);
      }
      size += entries_.CalculateSize(_repeated_entries_codec);
      size += attachments_.CalculateSize(_repeated_attachments_codec);
      if (Payload.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeBytesSize(Payload);
      }
      if (Signature.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeBytesSize(Signature);
      }
      size += segments_.CalculateSize(_repeated_segments_codec);
      if (Path.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Path);
      }
      if (Target.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Target);
      }
      if (schedule_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(Schedule);
      }
      if (Category != 0) {
        size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) Category);
      }
      if (IsEnabled != false) {
        size += 2 + 1;
      }
      if (options_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(Options);
      }
      size += tags_.CalculateSize(_repeated_tags_codec);
      if (Timestamp != 0L) {
        size += 2 + pb::CodedOutputStream.ComputeInt64Size(Timestamp);
      }
      if (Quantity != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Quantity);
      }
      if (Weight != 0F) {
        // Two tag bytes plus four fixed value bytes, so Weight 1.5 adds 6.
        size += 2 + 4;
      }
      if (Height != 0F) {
        size += 2 + 4;
      }
      if (Color.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Color);
      }
      if (Scale != 0F) {
        size += 2 + 4;
      }
      if (Label.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Label);
      }
      if (Version.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Version);
      }
      if (Alias.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Alias);
      }
      if (Source.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Source);
      }
      if (Destination.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Destination);
      }
      size += steps_.CalculateSize(_repeated_steps_codec);
      if (IsVisible != false) {
        size += 2 + 1;
      }
      if (Note.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Note);
      }
      if (Comment.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Comment);
      }
      if (Author.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Author);
      }
      if (Reviewer.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Reviewer);
      }
      if (IsArchived != false) {
        size += 2 + 1;
      }
      if (metadata_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(Metadata);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Merges another record into this one. Non-default scalars, strings and bytes from other
    /// overwrite ours, and default ones leave ours alone. Lists are appended, and nested messages
    /// merge field by field. Merging can therefore set a value but never reset one to empty, zero
    /// or false. A null other does nothing.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(ProtoRecord other) {
      if (other == null) {
        return;
      }
      if (other.Identifier.Length != 0) {
        Identifier = other.Identifier;
      }
      if (other.Kind != 0) {
        Kind = other.Kind;
      }
      if (other.Status != 0) {
        Status = other.Status;
      }
      if (other.Priority != 0) {
        Priority = other.Priority;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Description.Length != 0) {
        Description = other.Description;
      }
      if (other.Location.Length != 0) {
        Location = other.Location;
      }
      if (other.IsActive != false) {
        IsActive = other.IsActive;
      }
      if (other.Reference.Length != 0) {
        Reference = other.Reference;
      }
      // The nested message is created empty on first need and then merged into, rather than
      // replaced by reference, so this record never holds the other's nested instance.
      if (other.details_ != null) {
        if (details_ == null) {
          Details = new ProtoRecord2();
        }
        Details.MergeFrom(other.Details);
      }
      // Appends after the existing elements: with items [a] here and [b, c] in other, the result
      // is [a, b, c]. Message elements are added as the same instances, not as clones.
      items_.Add(other.items_);
      codes_.Add(other.codes_);
      levels_.Add(other.levels_);
      if (other.Owner.Length != 0) {
        Owner = other.Owner;
      }
      if (other.Group.Length != 0) {
        Group = other.Group;
      }
      entries_.Add(other.entries_);
      attachments_.Add(other.attachments_);
      if (other.Payload.Length != 0) {
        Payload = other.Payload;
      }
      if (other.Signature.Length != 0) {
        Signature = other.Signature;
      }
      segments_.Add(other.segments_);
      if (other.Path.Length != 0) {
        Path = other.Path;
      }
      if (other.Target.Length != 0) {
        Target = other.Target;
      }
      if (other.schedule_ != null) {
        if (schedule_ == null) {
          Schedule = new ItemList();
        }
        Schedule.MergeFrom(other.Schedule);
      }
      if (other.Category != 0) {
        Category = other.Category;
      }
      if (other.IsEnabled != false) {
        IsEnabled = other.IsEnabled;
      }
      if (other.options_ != null) {
        if (options_ == null) {
          Options = new ClientSettings();
        }
        Options.MergeFrom(other.Options);
      }
      tags_.Add(other.tags_);
      if (other.Timestamp != 0L) {
        Timestamp = other.Timestamp;
      }
      if (other.Quantity != 0) {
        Quantity = other.Quantity;
      }
      if (other.Weight != 0F) {
        Weight = other.Weight;
      }
      if (other.Height != 0F) {
        Height = other.Height;
      }
      if (other.Color.Length != 0) {
        Color = other.Color;
      }
      if (other.Scale != 0F) {
        Scale = other.Scale;
      }
      if (other.Label.Length != 0) {
        Label = other.Label;
      }
      if (other.Version.Length != 0) {
        Version = other.Version;
      }
      if (other.Alias.Length != 0) {
        Alias = other.Alias;
      }
      if (other.Source.Length != 0) {
        Source = other.Source;
      }
      if (other.Destination.Length != 0) {
        Destination = other.Destination;
      }
      steps_.Add(other.steps_);
      if (other.IsVisible != false) {
        IsVisible = other.IsVisible;
      }
      if (other.Note.Length != 0) {
        Note = other.Note;
      }
      if (other.Comment.Length != 0) {
        Comment = other.Comment;
      }
      if (other.Author.Length != 0) {
        Author = other.Author;
      }
      if (other.Reviewer.Length != 0) {
        Reviewer = other.Reviewer;
      }
      if (other.IsArchived != false) {
        IsArchived = other.IsArchived;
      }
      if (other.metadata_ != null) {
        if (metadata_ == null) {
          Metadata = new PopoverInteraction();
        }
        Metadata.MergeFrom(other.Metadata);
      }
      // Unknown fields from other are merged into ours, creating the set when needed. The result
      // is still null when both sets are null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Reads a serialized record from the stream into this instance through InternalMergeFrom. It
    /// merges rather than replaces, so fields already set keep their values unless the input
    /// carries the same field.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0, which marks the end of the input or of the current
    /// length limit, and dispatches on the full tag. Field number and wire type must both match, so
    /// a known field that arrives with an unexpected wire type falls to default and is kept as
    /// unknown.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unrecognized tags are consumed and stored, so parsing skips them without error and
            // writing emits them again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // A repeated occurrence of a singular field overwrites the earlier value, so the last
            // one read wins.
            Identifier = input.ReadString();
            break;
          }
          case 16: {
            // Casts the integer straight to the enum, so values with no named member are kept as
            // they are rather than dropped.
            Kind = (LanguageIdentifier) input.ReadEnum();
            break;
          }
          case 24: {
            Status = (LanguageIdentifier) input.ReadEnum();
            break;
          }
          case 32: {
            Priority = (ActivationMethod) input.ReadEnum();
            break;
          }
          case 42: {
            Name = input.ReadString();
            break;
          }
          case 50: {
            Description = input.ReadString();
            break;
          }
          case 58: {
            Location = input.ReadString();
            break;
          }
          case 64: {
            IsActive = input.ReadBool();
            break;
          }
          case 74: {
            Reference = input.ReadString();
            break;
          }
          case 82: {
            // If the nested message already exists, a second tag 82 merges into it instead of
            // replacing it, in the same way MergeFrom does.
            if (details_ == null) {
              Details = new ProtoRecord2();
            }
            input.ReadMessage(Details);
            break;
          }
          case 90: {
            items_.AddEntriesFrom(ref input, _repeated_items_codec);
            break;
          }
          // 98 is the packed form (field 12, wire type 2) and 96 the unpacked varint form.
          // AddEntriesFrom reads either one, so both encodings of the list parse alike.
          case 98:
          case 96: {
            codes_.AddEntriesFrom(ref input, _repeated_codes_codec);
            break;
          }
          case 106:
          case 104: {
            levels_.AddEntriesFrom(ref input, _repeated_levels_codec);
            break;
          }
          case 122: {
            Owner = input.ReadString();
            break;
          }
          // 130 is the decoded tag value of field 16. The two raw bytes 130 and 1 that
          // InternalWriteTo writes read back here as this single number.
          case 130: {
            Group = input.ReadString();
            break;
          }
          case 138: {
            entries_.AddEntriesFrom(ref input, _repeated_entries_codec);
            break;
          }
          case 146: {
            attachments_.AddEntriesFrom(ref input, _repeated_attachments_codec);
            break;
          }
          case 154: {
            // Replaces any earlier Payload. Bytes are not merged across repeated occurrences.
            Payload = input.ReadBytes();
            break;
          }
          case 162: {
            Signature = input.ReadBytes();
            break;
          }
          case 170: {
            segments_.AddEntriesFrom(ref input, _repeated_segments_codec);
            break;
          }
          case 178: {
            Path = input.ReadString();
            break;
          }
          case 186: {
            Target = input.ReadString();
            break;
          }
          // Same create-then-merge rule as Details, applied to the Schedule field.
          case 194: {
            if (schedule_ == null) {
              Schedule = new ItemList();
            }
            input.ReadMessage(Schedule);
            break;
          }
          case 200: {
            Category = (LanguageIdentifier) input.ReadEnum();
            break;
          }
          case 208: {
            IsEnabled = input.ReadBool();
            break;
          }
          case 218: {
            if (options_ == null) {
              Options = new ClientSettings();
            }
            input.ReadMessage(Options);
            break;
          }
          case 226: {
            tags_.AddEntriesFrom(ref input, _repeated_tags_codec);
            break;
          }
          case 232: {
            Timestamp = input.ReadInt64();
            break;
          }
          case 240: {
            Quantity = input.ReadInt32();
            break;
          }
          // Float tags carry wire type 5: 253 = 31 << 3 | 5, and 261 and 277 work the same way for
          // fields 32 and 34.
          case 253: {
            Weight = input.ReadFloat();
            break;
          }
          case 261: {
            Height = input.ReadFloat();
            break;
          }
          case 266: {
            Color = input.ReadString();
            break;
          }
          case 277: {
            Scale = input.ReadFloat();
            break;
          }
          case 282: {
            Label = input.ReadString();
            break;
          }
          case 290: {
            Version = input.ReadString();
            break;
          }
          case 298: {
            Alias = input.ReadString();
            break;
          }
          case 306: {
            Source = input.ReadString();
            break;
          }
          case 314: {
            Destination = input.ReadString();
            break;
          }
          // Packed tag 322 and unpacked tag 320 both feed the Steps list.
          case 322:
          case 320: {
            steps_.AddEntriesFrom(ref input, _repeated_steps_codec);
            break;
          }
          case 328: {
            IsVisible = input.ReadBool();
            break;
          }
          case 338: {
            Note = input.ReadString();
            break;
          }
          case 346: {
            Comment = input.ReadString();
            break;
          }
          case 354: {
            Author = input.ReadString();
            break;
          }
          case 362: {
            Reviewer = input.ReadString();
            break;
          }
          case 368: {
            IsArchived = input.ReadBool();
            break;
          }
          // Tag 378 = 47 << 3 | 2. An existing Metadata instance is merged into rather than
          // replaced.
          case 378: {
            if (metadata_ == null) {
              Metadata = new PopoverInteraction();
            }
            input.ReadMessage(Metadata);
            break;
          }
        }
      }
    }

    #region Static members

    /// <summary>
    /// The factory gives Parser a fresh empty record for each parse.
    /// </summary>
    private static readonly pb::MessageParser<ProtoRecord> _parser = new pb::MessageParser<ProtoRecord>(() => new ProtoRecord());
    /// <summary>
    /// Each codec binds a list's tag to its element reader and writer. The tag given here decides
    /// the form that is written, so lists with the wire-type-2 tags 98, 106 and 322 are written
    /// packed.
    /// </summary>
    private static readonly pb::FieldCodec<global::App.Messages.Layout> _repeated_items_codec
        = pb::FieldCodec.ForMessage(90, global::App.Messages.Layout.Parser);
    private static readonly pb::FieldCodec<int> _repeated_codes_codec
        = pb::FieldCodec.ForInt32(98);
    /// <summary>
    /// The enum list codec converts through int in both directions, so numeric values with no named
    /// member pass through unchanged.
    /// </summary>
    private static readonly pb::FieldCodec<LanguageIdentifier> _repeated_levels_codec
        = pb::FieldCodec.ForEnum(106, x => (int) x, x => (LanguageIdentifier) x);
    private static readonly pb::FieldCodec<Measurement> _repeated_entries_codec
        = pb::FieldCodec.ForMessage(138, Measurement.Parser);
    private static readonly pb::FieldCodec<global::App.Messages.Layout> _repeated_attachments_codec
        = pb::FieldCodec.ForMessage(146, global::App.Messages.Layout.Parser);
    /// <summary>
    /// The segment codec reads each length-delimited tag-170 entry with the Envelope parser.
    /// </summary>
    private static readonly pb::FieldCodec<Envelope> _repeated_segments_codec
        = pb::FieldCodec.ForMessage(170, global::Messages.Envelope.Parser);
    private static readonly pb::FieldCodec<string> _repeated_tags_codec
        = pb::FieldCodec.ForString(226);
    /// <summary>
    /// Same int round trip as the levels codec, for the Steps list under tag 322.
    /// </summary>
    private static readonly pb::FieldCodec<global::App.Messages.ScriptIdentifier> _repeated_steps_codec
        = pb::FieldCodec.ForEnum(322, x => (int) x, x => (global::App.Messages.ScriptIdentifier) x);

    #endregion
  }

  #endregion

}
