/*
 * Holds one protocol-buffer message made of int, long, float, bool and string scalars, one
 * optional nested LabelSet, and many repeated message, string and enum lists, and converts it to
 * and from the binary wire format through the Google.Protobuf runtime. Writing runs WriteTo →
 * WriteRawMessage → InternalWriteTo, which emits the set fields in ascending field-number order
 * and then any preserved unknown fields. CalculateSize must count exactly the bytes that
 * InternalWriteTo emits. Reading runs Parser or MergeFrom(CodedInputStream) → ReadRawMessage →
 * InternalMergeFrom, which switches on each tag to overwrite scalars or append to lists. The
 * static codecs are shared by the write, size and read paths, while scalar tags appear as literals
 * in all three, so a field number changed in one place must change in every one.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Messages {

  #region Messages
  /// <summary>
  /// Every field starts at its default: 0, false, "" for Title, null for Origin, and empty lists. A
  /// scalar at its default is never written, so after a round trip a default value and a field that
  /// was never set cannot be told apart. Only Origin has presence, expressed as null versus
  /// non-null. The debugger shows the result of ToString() without quotes (nq).
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class Snapshot : pb::IMessage<Snapshot>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One parser instance is shared by all callers; its factory lambda builds a fresh, all-default
    /// Snapshot for each parse, and the input is then merged into that new instance.
    /// </summary>
    private static readonly pb::MessageParser<Snapshot> _parser = new pb::MessageParser<Snapshot>(() => new Snapshot());
    /// <summary>
    /// Stays null until InternalMergeFrom meets a tag it has no case for. Once set, it keeps those
    /// raw fields so that Equals, GetHashCode, CalculateSize and InternalWriteTo all carry them
    /// along, and a round trip through this class does not drop data it does not understand.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// Entry point for parsing, for example Snapshot.Parser.ParseFrom(bytes), which returns a new
    /// instance rather than merging into an existing one.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<Snapshot> Parser { get { return _parser; } }

    /// <summary>
    /// Reading the descriptor through the IMessage interface always throws NotSupportedException.
    /// Any code path that asks for it, such as reflection-based formatting or field lookup by
    /// descriptor, fails at runtime with this message type.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { throw new global::System.NotSupportedException("descriptors stripped"); }
    }

    /// <summary>
    /// The field initializers already set every member, so this constructor has nothing left to do.
    /// The copy constructor chains to it first.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Snapshot() {
    }

    /// <summary>
    /// Builds an independent copy field by field. The list fields are readonly and have no setters,
    /// so a constructor is the only place they can be given new instances; that is why Clone goes
    /// through this constructor.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Snapshot(Snapshot other) : this() {
      id_ = other.id_;
      timestamp_ = other.timestamp_;
      // Clone on each repeated field gives the copy its own list instance, so adding to or
      // removing from the copy's Items leaves the source's list unchanged.
      items_ = other.items_.Clone();
      zones_ = other.zones_.Clone();
      bounds_ = other.bounds_.Clone();
      // Origin is the one nested message that can be absent; null is kept as null so the copy
      // reports the same presence as the source, and a non-null value gets its own clone.
      origin_ = other.origin_ != null ? other.origin_.Clone() : null;
      weight_ = other.weight_;
      samples_ = other.samples_.Clone();
      markers_ = other.markers_.Clone();
      layers_ = other.layers_.Clone();
      priority_ = other.priority_;
      categories_ = other.categories_.Clone();
      links_ = other.links_.Clone();
      backlinks_ = other.backlinks_.Clone();
      kinds_ = other.kinds_.Clone();
      extraKinds_ = other.extraKinds_.Clone();
      colors_ = other.colors_.Clone();
      palettes_ = other.palettes_.Clone();
      shades_ = other.shades_.Clone();
      tones_ = other.tones_.Clone();
      hues_ = other.hues_.Clone();
      variants_ = other.variants_.Clone();
      stages_ = other.stages_.Clone();
      phases_ = other.phases_.Clone();
      steps_ = other.steps_.Clone();
      rungs_ = other.rungs_.Clone();
      gates_ = other.gates_.Clone();
      locks_ = other.locks_.Clone();
      pins_ = other.pins_.Clone();
      wires_ = other.wires_.Clone();
      anchors_ = other.anchors_.Clone();
      patches_ = other.patches_.Clone();
      revision_ = other.revision_;
      notes_ = other.notes_.Clone();
      frames_ = other.frames_.Clone();
      labels_ = other.labels_.Clone();
      badges_ = other.badges_.Clone();
      archived_ = other.archived_;
      aliases_ = other.aliases_.Clone();
      pinned_ = other.pinned_;
      hidden_ = other.hidden_;
      enabled_ = other.enabled_;
      rank_ = other.rank_;
      tags_ = other.tags_.Clone();
      summaries_ = other.summaries_.Clone();
      title_ = other.title_;
      flags_ = other.flags_.Clone();
      alerts_ = other.alerts_.Clone();
      holds_ = other.holds_.Clone();
      // Copies the preserved unknown fields, so re-serializing the clone emits them exactly as the
      // source would.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    /// Delegates entirely to the copy constructor, so a field added to the class must also be added
    /// there, or Clone will silently leave it at its default.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Snapshot Clone() {
      return new Snapshot(this);
    }

    /// <summary>
    /// Field 1, written with tag 8 = (1 &lt;&lt; 3) | 0, where wire type 0 means a varint.
    /// </summary>
    private int id_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int Id {
      get { return id_; }
      set { id_ = value; }
    }

    /// <summary>
    /// Field 2, tag 16 = (2 &lt;&lt; 3) | 0, encoded as an int64 varint; a value of 0 is never
    /// written.
    /// </summary>
    private long timestamp_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long Timestamp {
      get { return timestamp_; }
      set { timestamp_ = value; }
    }

    /// <summary>
    /// Tag 26 = (3 &lt;&lt; 3) | 2, where wire type 2 means length-delimited. Each QueryRequest2
    /// element is written as its own tag, a length and the body; message lists are never packed.
    /// </summary>
    private static readonly pb::FieldCodec<global::Messages.QueryRequest2> _repeated_items_codec
        = pb::FieldCodec.ForMessage(26, global::Messages.QueryRequest2.Parser);
    /// <summary>
    /// Readonly with a getter only: callers change the contents but cannot swap the list. The
    /// clone, merge and parse paths all rely on this one instance existing from construction
    /// onward.
    /// </summary>
    private readonly pbc::RepeatedField<global::Messages.QueryRequest2> items_ = new pbc::RepeatedField<global::Messages.QueryRequest2>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Messages.QueryRequest2> Items {
      get { return items_; }
    }

    /// <summary>
    /// Zones is field 4, tag 34 = (4 &lt;&lt; 3) | 2, holding Document2 elements, each in its own
    /// length-delimited entry.
    /// </summary>
    private static readonly pb::FieldCodec<global::Messages.Document2> _repeated_zones_codec
        = pb::FieldCodec.ForMessage(34, global::Messages.Document2.Parser);
    private readonly pbc::RepeatedField<global::Messages.Document2> zones_ = new pbc::RepeatedField<global::Messages.Document2>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Messages.Document2> Zones {
      get { return zones_; }
    }

    /// <summary>
    /// Bounds is field 5, tag 42 = (5 &lt;&lt; 3) | 2, holding AccountInfo elements.
    /// </summary>
    private static readonly pb::FieldCodec<global::Messages.AccountInfo> _repeated_bounds_codec
        = pb::FieldCodec.ForMessage(42, global::Messages.AccountInfo.Parser);
    private readonly pbc::RepeatedField<global::Messages.AccountInfo> bounds_ = new pbc::RepeatedField<global::Messages.AccountInfo>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Messages.AccountInfo> Bounds {
      get { return bounds_; }
    }

    /// <summary>
    /// Field 7, tag 58 = (7 &lt;&lt; 3) | 2. Null means absent. A non-null but empty LabelSet still
    /// counts as present and is written as a tag followed by a zero length.
    /// </summary>
    private global::App.Messages.LabelSet origin_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::App.Messages.LabelSet Origin {
      get { return origin_; }
      set { origin_ = value; }
    }

    /// <summary>
    /// Field 8, tag 69 = (8 &lt;&lt; 3) | 5, where wire type 5 is fixed 32-bit, so a non-zero
    /// Weight always takes 1 tag byte plus 4 data bytes.
    /// </summary>
    private float weight_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public float Weight {
      get { return weight_; }
      set { weight_ = value; }
    }

    /// <summary>
    /// Samples is field 9, tag 74 = (9 &lt;&lt; 3) | 2, holding EntryRecord elements.
    /// </summary>
    private static readonly pb::FieldCodec<global::Messages.EntryRecord> _repeated_samples_codec
        = pb::FieldCodec.ForMessage(74, global::Messages.EntryRecord.Parser);
    private readonly pbc::RepeatedField<global::Messages.EntryRecord> samples_ = new pbc::RepeatedField<global::Messages.EntryRecord>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Messages.EntryRecord> Samples {
      get { return samples_; }
    }

    /// <summary>
    /// Markers is field 10, tag 82 = (10 &lt;&lt; 3) | 2, holding SummaryRecord elements.
    /// </summary>
    private static readonly pb::FieldCodec<global::Messages.SummaryRecord> _repeated_markers_codec
        = pb::FieldCodec.ForMessage(82, global::Messages.SummaryRecord.Parser);
    private readonly pbc::RepeatedField<global::Messages.SummaryRecord> markers_ = new pbc::RepeatedField<global::Messages.SummaryRecord>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Messages.SummaryRecord> Markers {
      get { return markers_; }
    }

    /// <summary>
    /// Enum list for field 11. The codec tag 90 = (11 &lt;&lt; 3) | 2 makes the writer emit the
    /// values packed: one tag, one length, then all the varints. The lambdas cast through int, so a
    /// number read from the wire that the enum does not define is still kept as that numeric enum
    /// value.
    /// </summary>
    private static readonly pb::FieldCodec<global::Messages.LanguageIdentifier> _repeated_layers_codec
        = pb::FieldCodec.ForEnum(90, x => (int) x, x => (global::Messages.LanguageIdentifier) x);
    private readonly pbc::RepeatedField<global::Messages.LanguageIdentifier> layers_ = new pbc::RepeatedField<global::Messages.LanguageIdentifier>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Messages.LanguageIdentifier> Layers {
      get { return layers_; }
    }

    /// <summary>
    /// Field 12, tag 96 = (12 &lt;&lt; 3) | 0, an int32 varint.
    /// </summary>
    private int priority_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int Priority {
      get { return priority_; }
      set { priority_ = value; }
    }

    /// <summary>
    /// Categories is field 13, a packed TextValidationRule enum list under tag 106 = (13 &lt;&lt;
    /// 3) | 2.
    /// </summary>
    private static readonly pb::FieldCodec<global::App.Messages.TextValidationRule> _repeated_categories_codec
        = pb::FieldCodec.ForEnum(106, x => (int) x, x => (global::App.Messages.TextValidationRule) x);
    private readonly pbc::RepeatedField<global::App.Messages.TextValidationRule> categories_ = new pbc::RepeatedField<global::App.Messages.TextValidationRule>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::App.Messages.TextValidationRule> Categories {
      get { return categories_; }
    }

    /// <summary>
    /// Links is field 14, tag 114 = (14 &lt;&lt; 3) | 2, holding Item messages.
    /// </summary>
    private static readonly pb::FieldCodec<global::Messages.Item> _repeated_links_codec
        = pb::FieldCodec.ForMessage(114, global::Messages.Item.Parser);
    private readonly pbc::RepeatedField<global::Messages.Item> links_ = new pbc::RepeatedField<global::Messages.Item>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Messages.Item> Links {
      get { return links_; }
    }

    /// <summary>
    /// Backlinks is field 15, tag 122; it holds the same Item type as Links but is a separate field
    /// on the wire, so the two lists never mix.
    /// </summary>
    private static readonly pb::FieldCodec<global::Messages.Item> _repeated_backlinks_codec
        = pb::FieldCodec.ForMessage(122, global::Messages.Item.Parser);
    private readonly pbc::RepeatedField<global::Messages.Item> backlinks_ = new pbc::RepeatedField<global::Messages.Item>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Messages.Item> Backlinks {
      get { return backlinks_; }
    }

    /// <summary>
    /// Kinds is field 16. Its tag 130 is the first one above 127, so it needs two varint bytes: 130
    /// → 0x82, 0x01. From here on, every tag costs 2 bytes in CalculateSize.
    /// </summary>
    private static readonly pb::FieldCodec<global::Messages.LanguageIdentifier> _repeated_kinds_codec
        = pb::FieldCodec.ForEnum(130, x => (int) x, x => (global::Messages.LanguageIdentifier) x);
    private readonly pbc::RepeatedField<global::Messages.LanguageIdentifier> kinds_ = new pbc::RepeatedField<global::Messages.LanguageIdentifier>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Messages.LanguageIdentifier> Kinds {
      get { return kinds_; }
    }

    /// <summary>
    /// ExtraKinds opens a run of packed LanguageIdentifier lists, fields 17 through 31, whose codec
    /// tags rise by 8 from 138 to 250. Each one is field × 8 + 2, for example 17 × 8 + 2 = 138.
    /// </summary>
    private static readonly pb::FieldCodec<global::Messages.LanguageIdentifier> _repeated_extraKinds_codec
        = pb::FieldCodec.ForEnum(138, x => (int) x, x => (global::Messages.LanguageIdentifier) x);
    private readonly pbc::RepeatedField<global::Messages.LanguageIdentifier> extraKinds_ = new pbc::RepeatedField<global::Messages.LanguageIdentifier>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Messages.LanguageIdentifier> ExtraKinds {
      get { return extraKinds_; }
    }

    private static readonly pb::FieldCodec<global::Messages.LanguageIdentifier> _repeated_colors_codec
        = pb::FieldCodec.ForEnum(146, x => (int) x, x => (global::Messages.LanguageIdentifier) x);
    private readonly pbc::RepeatedField<global::Messages.LanguageIdentifier> colors_ = new pbc::RepeatedField<global::Messages.LanguageIdentifier>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Messages.LanguageIdentifier> Colors {
      get { return colors_; }
    }

    private static readonly pb::FieldCodec<global::Messages.LanguageIdentifier> _repeated_palettes_codec
        = pb::FieldCodec.ForEnum(154, x => (int) x, x => (global::Messages.LanguageIdentifier) x);
    private readonly pbc::RepeatedField<global::Messages.LanguageIdentifier> palettes_ = new pbc::RepeatedField<global::Messages.LanguageIdentifier>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Messages.LanguageIdentifier> Palettes {
      get { return palettes_; }
    }

    private static readonly pb::FieldCodec<global::Messages.LanguageIdentifier> _repeated_shades_codec
        = pb::FieldCodec.ForEnum(162, x => (int) x, x => (global::Messages.LanguageIdentifier) x);
    private readonly pbc::RepeatedField<global::Messages.LanguageIdentifier> shades_ = new pbc::RepeatedField<global::Messages.LanguageIdentifier>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Messages.LanguageIdentifier> Shades {
      get { return shades_; }
    }

    private static readonly pb::FieldCodec<global::Messages.LanguageIdentifier> _repeated_tones_codec
        = pb::FieldCodec.ForEnum(170, x => (int) x, x => (global::Messages.LanguageIdentifier) x);
    private readonly pbc::RepeatedField<global::Messages.LanguageIdentifier> tones_ = new pbc::RepeatedField<global::Messages.LanguageIdentifier>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Messages.LanguageIdentifier> Tones {
      get { return tones_; }
    }

    private static readonly pb::FieldCodec<global::Messages.LanguageIdentifier> _repeated_hues_codec
        = pb::FieldCodec.ForEnum(178, x => (int) x, x => (global::Messages.LanguageIdentifier) x);
    private readonly pbc::RepeatedField<global::Messages.LanguageIdentifier> hues_ = new pbc::RepeatedField<global::Messages.LanguageIdentifier>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Messages.LanguageIdentifier> Hues {
      get { return hues_; }
    }

    private static readonly pb::FieldCodec<global::Messages.LanguageIdentifier> _repeated_variants_codec
        = pb::FieldCodec.ForEnum(186, x => (int) x, x => (global::Messages.LanguageIdentifier) x);
    private readonly pbc::RepeatedField<global::Messages.LanguageIdentifier> variants_ = new pbc::RepeatedField<global::Messages.LanguageIdentifier>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Messages.LanguageIdentifier> Variants {
      get { return variants_; }
    }

    /// <summary>
    /// Stages is field 24, tag 194 = 24 × 8 + 2. Like its neighbours, it is read under either 192
    /// (unpacked) or 194 (packed).
    /// </summary>
    private static readonly pb::FieldCodec<global::Messages.LanguageIdentifier> _repeated_stages_codec
        = pb::FieldCodec.ForEnum(194, x => (int) x, x => (global::Messages.LanguageIdentifier) x);
    private readonly pbc::RepeatedField<global::Messages.LanguageIdentifier> stages_ = new pbc::RepeatedField<global::Messages.LanguageIdentifier>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Messages.LanguageIdentifier> Stages {
      get { return stages_; }
    }

    private static readonly pb::FieldCodec<global::Messages.LanguageIdentifier> _repeated_phases_codec
        = pb::FieldCodec.ForEnum(202, x => (int) x, x => (global::Messages.LanguageIdentifier) x);
    private readonly pbc::RepeatedField<global::Messages.LanguageIdentifier> phases_ = new pbc::RepeatedField<global::Messages.LanguageIdentifier>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Messages.LanguageIdentifier> Phases {
      get { return phases_; }
    }

    private static readonly pb::FieldCodec<global::Messages.LanguageIdentifier> _repeated_steps_codec
        = pb::FieldCodec.ForEnum(210, x => (int) x, x => (global::Messages.LanguageIdentifier) x);
    private readonly pbc::RepeatedField<global::Messages.LanguageIdentifier> steps_ = new pbc::RepeatedField<global::Messages.LanguageIdentifier>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Messages.LanguageIdentifier> Steps {
      get { return steps_; }
    }

    private static readonly pb::FieldCodec<global::Messages.LanguageIdentifier> _repeated_rungs_codec
        = pb::FieldCodec.ForEnum(218, x => (int) x, x => (global::Messages.LanguageIdentifier) x);
    private readonly pbc::RepeatedField<global::Messages.LanguageIdentifier> rungs_ = new pbc::RepeatedField<global::Messages.LanguageIdentifier>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Messages.LanguageIdentifier> Rungs {
      get { return rungs_; }
    }

    private static readonly pb::FieldCodec<global::Messages.LanguageIdentifier> _repeated_gates_codec
        = pb::FieldCodec.ForEnum(226, x => (int) x, x => (global::Messages.LanguageIdentifier) x);
    private readonly pbc::RepeatedField<global::Messages.LanguageIdentifier> gates_ = new pbc::RepeatedField<global::Messages.LanguageIdentifier>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Messages.LanguageIdentifier> Gates {
      get { return gates_; }
    }

    private static readonly pb::FieldCodec<global::Messages.LanguageIdentifier> _repeated_locks_codec
        = pb::FieldCodec.ForEnum(234, x => (int) x, x => (global::Messages.LanguageIdentifier) x);
    private readonly pbc::RepeatedField<global::Messages.LanguageIdentifier> locks_ = new pbc::RepeatedField<global::Messages.LanguageIdentifier>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Messages.LanguageIdentifier> Locks {
      get { return locks_; }
    }

    private static readonly pb::FieldCodec<global::Messages.LanguageIdentifier> _repeated_pins_codec
        = pb::FieldCodec.ForEnum(242, x => (int) x, x => (global::Messages.LanguageIdentifier) x);
    private readonly pbc::RepeatedField<global::Messages.LanguageIdentifier> pins_ = new pbc::RepeatedField<global::Messages.LanguageIdentifier>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Messages.LanguageIdentifier> Pins {
      get { return pins_; }
    }

    /// <summary>
    /// Wires is field 31, tag 250, the last of the packed enum run; 250 still fits the two-byte tag
    /// form 0xFA, 0x01.
    /// </summary>
    private static readonly pb::FieldCodec<global::Messages.LanguageIdentifier> _repeated_wires_codec
        = pb::FieldCodec.ForEnum(250, x => (int) x, x => (global::Messages.LanguageIdentifier) x);
    private readonly pbc::RepeatedField<global::Messages.LanguageIdentifier> wires_ = new pbc::RepeatedField<global::Messages.LanguageIdentifier>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Messages.LanguageIdentifier> Wires {
      get { return wires_; }
    }

    /// <summary>
    /// Anchors is field 32, tag 258 = (32 &lt;&lt; 3) | 2, holding Item messages like Links and
    /// Backlinks.
    /// </summary>
    private static readonly pb::FieldCodec<global::Messages.Item> _repeated_anchors_codec
        = pb::FieldCodec.ForMessage(258, global::Messages.Item.Parser);
    private readonly pbc::RepeatedField<global::Messages.Item> anchors_ = new pbc::RepeatedField<global::Messages.Item>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Messages.Item> Anchors {
      get { return anchors_; }
    }

    /// <summary>
    /// Patches is field 33, tag 266, holding StatusReport messages.
    /// </summary>
    private static readonly pb::FieldCodec<global::Messages.StatusReport> _repeated_patches_codec
        = pb::FieldCodec.ForMessage(266, global::Messages.StatusReport.Parser);
    private readonly pbc::RepeatedField<global::Messages.StatusReport> patches_ = new pbc::RepeatedField<global::Messages.StatusReport>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Messages.StatusReport> Patches {
      get { return patches_; }
    }

    /// <summary>
    /// Field 34, tag 272 = (34 &lt;&lt; 3) | 0. Because 272 exceeds 127, the writer emits it as the
    /// two raw bytes 144, 2.
    /// </summary>
    private int revision_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int Revision {
      get { return revision_; }
      set { revision_ = value; }
    }

    /// <summary>
    /// Notes is field 35, tag 282. Strings cannot be packed, so each element is written as its own
    /// tag, a UTF-8 length and the bytes.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_notes_codec
        = pb::FieldCodec.ForString(282);
    private readonly pbc::RepeatedField<string> notes_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<string> Notes {
      get { return notes_; }
    }

    /// <summary>
    /// Frames is field 36, tag 290, holding TransformUpdate messages.
    /// </summary>
    private static readonly pb::FieldCodec<global::Messages.TransformUpdate> _repeated_frames_codec
        = pb::FieldCodec.ForMessage(290, global::Messages.TransformUpdate.Parser);
    private readonly pbc::RepeatedField<global::Messages.TransformUpdate> frames_ = new pbc::RepeatedField<global::Messages.TransformUpdate>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Messages.TransformUpdate> Frames {
      get { return frames_; }
    }

    /// <summary>
    /// Labels is field 37, tag 298, a repeated string field.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_labels_codec
        = pb::FieldCodec.ForString(298);
    private readonly pbc::RepeatedField<string> labels_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<string> Labels {
      get { return labels_; }
    }

    /// <summary>
    /// Badges is field 38, a packed BrowserType enum list under tag 306 = 38 × 8 + 2.
    /// </summary>
    private static readonly pb::FieldCodec<global::Messages.BrowserType> _repeated_badges_codec
        = pb::FieldCodec.ForEnum(306, x => (int) x, x => (global::Messages.BrowserType) x);
    private readonly pbc::RepeatedField<global::Messages.BrowserType> badges_ = new pbc::RepeatedField<global::Messages.BrowserType>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Messages.BrowserType> Badges {
      get { return badges_; }
    }

    /// <summary>
    /// Field 39, tag 312 = (39 &lt;&lt; 3) | 0. True is written as a single varint byte, and false
    /// is never written.
    /// </summary>
    private bool archived_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Archived {
      get { return archived_; }
      set { archived_ = value; }
    }

    /// <summary>
    /// Aliases is field 40, tag 322, a repeated string field.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_aliases_codec
        = pb::FieldCodec.ForString(322);
    private readonly pbc::RepeatedField<string> aliases_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<string> Aliases {
      get { return aliases_; }
    }

    /// <summary>
    /// Field 41, tag 328, written as bytes 200, 2 when true.
    /// </summary>
    private bool pinned_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Pinned {
      get { return pinned_; }
      set { pinned_ = value; }
    }

    /// <summary>
    /// Field 42, tag 336, written as bytes 208, 2 when true.
    /// </summary>
    private bool hidden_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Hidden {
      get { return hidden_; }
      set { hidden_ = value; }
    }

    /// <summary>
    /// Field 43, tag 344, written as bytes 216, 2 when true.
    /// </summary>
    private bool enabled_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Enabled {
      get { return enabled_; }
      set { enabled_ = value; }
    }

    /// <summary>
    /// Field 44, tag 352, an int32 varint written after bytes 224, 2 when non-zero.
    /// </summary>
    private int rank_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int Rank {
      get { return rank_; }
      set { rank_ = value; }
    }

    /// <summary>
    /// Tags is field 45, tag 362, and Summaries below is field 46, tag 370; both are repeated
    /// strings.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_tags_codec
        = pb::FieldCodec.ForString(362);
    private readonly pbc::RepeatedField<string> tags_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<string> Tags {
      get { return tags_; }
    }

    private static readonly pb::FieldCodec<string> _repeated_summaries_codec
        = pb::FieldCodec.ForString(370);
    private readonly pbc::RepeatedField<string> summaries_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<string> Summaries {
      get { return summaries_; }
    }

    /// <summary>
    /// Field 47, tag 378 = (47 &lt;&lt; 3) | 2. It starts as "" rather than null, and the setter
    /// keeps it non-null, so the Title.Length checks in the hash, write, size and merge code never
    /// hit a null.
    /// </summary>
    private string title_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Title {
      get { return title_; }
      // Assigning null throws ArgumentNullException here instead of failing later during
      // serialization. Assign "" to clear the title.
      set { title_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    /// <summary>
    /// Flags is field 48, a packed ActionType enum list under tag 386.
    /// </summary>
    private static readonly pb::FieldCodec<global::Messages.ActionType> _repeated_flags_codec
        = pb::FieldCodec.ForEnum(386, x => (int) x, x => (global::Messages.ActionType) x);
    private readonly pbc::RepeatedField<global::Messages.ActionType> flags_ = new pbc::RepeatedField<global::Messages.ActionType>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Messages.ActionType> Flags {
      get { return flags_; }
    }

    /// <summary>
    /// Alerts is field 49, tag 394, and Holds below is field 50, tag 402; both are packed
    /// LanguageIdentifier lists.
    /// </summary>
    private static readonly pb::FieldCodec<global::Messages.LanguageIdentifier> _repeated_alerts_codec
        = pb::FieldCodec.ForEnum(394, x => (int) x, x => (global::Messages.LanguageIdentifier) x);
    private readonly pbc::RepeatedField<global::Messages.LanguageIdentifier> alerts_ = new pbc::RepeatedField<global::Messages.LanguageIdentifier>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Messages.LanguageIdentifier> Alerts {
      get { return alerts_; }
    }

    private static readonly pb::FieldCodec<global::Messages.LanguageIdentifier> _repeated_holds_codec
        = pb::FieldCodec.ForEnum(402, x => (int) x, x => (global::Messages.LanguageIdentifier) x);
    private readonly pbc::RepeatedField<global::Messages.LanguageIdentifier> holds_ = new pbc::RepeatedField<global::Messages.LanguageIdentifier>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Messages.LanguageIdentifier> Holds {
      get { return holds_; }
    }

    /// <summary>
    /// The 'as' cast yields null for any object that is not a Snapshot, so the typed overload
    /// returns false for it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as Snapshot);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(Snapshot other) {
      // A null argument is never equal. The identity check that follows returns true early,
      // skipping the field-by-field walk.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared in declaration order, and the first difference returns false.
      if (Id != other.Id) return false;
      if (Timestamp != other.Timestamp) return false;
      // RepeatedField equality compares the counts and then the elements pairwise in order, so [a,
      // b] and [b, a] are not equal.
      if(!items_.Equals(other.items_)) return false;
      if(!zones_.Equals(other.zones_)) return false;
      if(!bounds_.Equals(other.bounds_)) return false;
      // The static object.Equals treats two nulls as equal and one null as unequal; otherwise it
      // defers to LabelSet.Equals.
      if (!object.Equals(Origin, other.Origin)) return false;
      // Compares the raw bits of the floats: two NaNs with identical bits are equal, while 0.0 and
      // -0.0 are not, unlike the == operator.
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Weight, other.Weight)) return false;
      if(!samples_.Equals(other.samples_)) return false;
      if(!markers_.Equals(other.markers_)) return false;
      if(!layers_.Equals(other.layers_)) return false;
      if (Priority != other.Priority) return false;
      if(!categories_.Equals(other.categories_)) return false;
      if(!links_.Equals(other.links_)) return false;
      if(!backlinks_.Equals(other.backlinks_)) return false;
      if(!kinds_.Equals(other.kinds_)) return false;
      if(!extraKinds_.Equals(other.extraKinds_)) return false;
      if(!colors_.Equals(other.colors_)) return false;
      if(!palettes_.Equals(other.palettes_)) return false;
      if(!shades_.Equals(other.shades_)) return false;
      if(!tones_.Equals(other.tones_)) return false;
      if(!hues_.Equals(other.hues_)) return false;
      if(!variants_.Equals(other.variants_)) return false;
      if(!stages_.Equals(other.stages_)) return false;
      if(!phases_.Equals(other.phases_)) return false;
      if(!steps_.Equals(other.steps_)) return false;
      if(!rungs_.Equals(other.rungs_)) return false;
      if(!gates_.Equals(other.gates_)) return false;
      if(!locks_.Equals(other.locks_)) return false;
      if(!pins_.Equals(other.pins_)) return false;
      if(!wires_.Equals(other.wires_)) return false;
      if(!anchors_.Equals(other.anchors_)) return false;
      if(!patches_.Equals(other.patches_)) return false;
      if (Revision != other.Revision) return false;
      if(!notes_.Equals(other.notes_)) return false;
      if(!frames_.Equals(other.frames_)) return false;
      if(!labels_.Equals(other.labels_)) return false;
      if(!badges_.Equals(other.badges_)) return false;
      if (Archived != other.Archived) return false;
      if(!aliases_.Equals(other.aliases_)) return false;
      if (Pinned != other.Pinned) return false;
      if (Hidden != other.Hidden) return false;
      if (Enabled != other.Enabled) return false;
      if (Rank != other.Rank) return false;
      if(!tags_.Equals(other.tags_)) return false;
      if(!summaries_.Equals(other.summaries_)) return false;
      // String == compares the characters ordinally, not by reference.
      if (Title != other.Title) return false;
      if(!flags_.Equals(other.flags_)) return false;
      if(!alerts_.Equals(other.alerts_)) return false;
      if(!holds_.Equals(other.holds_)) return false;
      // Unknown fields take part in equality, so two messages that differ only in fields this
      // class does not recognise are unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Folds the field hashes together with XOR, starting from 1. Equal messages produce equal
      // hashes because every input mirrors a comparison made in Equals.
      int hash = 1;
      // A scalar at its default contributes nothing, for example Id = 0 leaves the hash unchanged.
      if (Id != 0) hash ^= Id.GetHashCode();
      if (Timestamp != 0L) hash ^= Timestamp.GetHashCode();
      // Repeated fields are always folded in. Because XOR cancels itself, two lists with identical
      // contents, say Links and Backlinks, remove each other's contribution.
      hash ^= items_.GetHashCode();
      hash ^= zones_.GetHashCode();
      hash ^= bounds_.GetHashCode();
      if (origin_ != null) hash ^= Origin.GetHashCode();
      // Hashes the float's bits, so it agrees with the bitwise comparison used in Equals.
      if (Weight != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Weight);
      hash ^= samples_.GetHashCode();
      hash ^= markers_.GetHashCode();
      hash ^= layers_.GetHashCode();
      if (Priority != 0) hash ^= Priority.GetHashCode();
      hash ^= categories_.GetHashCode();
      hash ^= links_.GetHashCode();
      hash ^= backlinks_.GetHashCode();
      hash ^= kinds_.GetHashCode();
      hash ^= extraKinds_.GetHashCode();
      hash ^= colors_.GetHashCode();
      hash ^= palettes_.GetHashCode();
      hash ^= shades_.GetHashCode();
      hash ^= tones_.GetHashCode();
      hash ^= hues_.GetHashCode();
      hash ^= variants_.GetHashCode();
      hash ^= stages_.GetHashCode();
      hash ^= phases_.GetHashCode();
      hash ^= steps_.GetHashCode();
      hash ^= rungs_.GetHashCode();
      hash ^= gates_.GetHashCode();
      hash ^= locks_.GetHashCode();
      hash ^= pins_.GetHashCode();
      hash ^= wires_.GetHashCode();
      hash ^= anchors_.GetHashCode();
      hash ^= patches_.GetHashCode();
      if (Revision != 0) hash ^= Revision.GetHashCode();
      hash ^= notes_.GetHashCode();
      hash ^= frames_.GetHashCode();
      hash ^= labels_.GetHashCode();
      hash ^= badges_.GetHashCode();
      if (Archived != false) hash ^= Archived.GetHashCode();
      hash ^= aliases_.GetHashCode();
      if (Pinned != false) hash ^= Pinned.GetHashCode();
      if (Hidden != false) hash ^= Hidden.GetHashCode();
      if (Enabled != false) hash ^= Enabled.GetHashCode();
      if (Rank != 0) hash ^= Rank.GetHashCode();
      hash ^= tags_.GetHashCode();
      hash ^= summaries_.GetHashCode();
      if (Title.Length != 0) hash ^= Title.GetHashCode();
      hash ^= flags_.GetHashCode();
      hash ^= alerts_.GetHashCode();
      hash ^= holds_.GetHashCode();
      // Skipped while no unknown field has been read, matching the null case in Equals.
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    /// <summary>
    /// Forwards to the library, which ends up calling InternalWriteTo below with a write context.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    /// <summary>
    /// Emits the fields in ascending field number, each scalar only when it is non-default, and
    /// then any unknown fields. Each nested message's length prefix comes from its own
    /// CalculateSize, so the two methods must stay in step.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Id != 0) {
        // Writes the precomputed tag byte directly instead of building it from the field number
        // and wire type.
        output.WriteRawTag(8);
        output.WriteInt32(Id);
      }
      if (Timestamp != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(Timestamp);
      }
      // An empty list writes nothing at all. A non-empty message list writes a tag, a length and a
      // body for each element.
      items_.WriteTo(ref output, _repeated_items_codec);
      zones_.WriteTo(ref output, _repeated_zones_codec);
      bounds_.WriteTo(ref output, _repeated_bounds_codec);
      // Presence is decided by null alone, so an empty Origin is still written as tag 58 followed
      // by length 0.
      if (origin_ != null) {
        output.WriteRawTag(58);
        output.WriteMessage(Origin);
      }
      // A value of -0.0 also compares equal to 0F, so it is skipped as well and reads back as 0.
      if (Weight != 0F) {
        output.WriteRawTag(69);
        output.WriteFloat(Weight);
      }
      samples_.WriteTo(ref output, _repeated_samples_codec);
      markers_.WriteTo(ref output, _repeated_markers_codec);
      // Packed form: for example, Layers holding enum values 1 and 2 becomes 90, 2, 1, 2, which is
      // the tag, the byte length and two one-byte varints.
      layers_.WriteTo(ref output, _repeated_layers_codec);
      if (Priority != 0) {
        output.WriteRawTag(96);
        output.WriteInt32(Priority);
      }
      categories_.WriteTo(ref output, _repeated_categories_codec);
      links_.WriteTo(ref output, _repeated_links_codec);
      backlinks_.WriteTo(ref output, _repeated_backlinks_codec);
      kinds_.WriteTo(ref output, _repeated_kinds_codec);
      extraKinds_.WriteTo(ref output, _repeated_extraKinds_codec);
      colors_.WriteTo(ref output, _repeated_colors_codec);
      palettes_.WriteTo(ref output, _repeated_palettes_codec);
      shades_.WriteTo(ref output, _repeated_shades_codec);
      tones_.WriteTo(ref output, _repeated_tones_codec);
      hues_.WriteTo(ref output, _repeated_hues_codec);
      variants_.WriteTo(ref output, _repeated_variants_codec);
      stages_.WriteTo(ref output, _repeated_stages_codec);
      phases_.WriteTo(ref output, _repeated_phases_codec);
      steps_.WriteTo(ref output, _repeated_steps_codec);
      rungs_.WriteTo(ref output, _repeated_rungs_codec);
      gates_.WriteTo(ref output, _repeated_gates_codec);
      locks_.WriteTo(ref output, _repeated_locks_codec);
      pins_.WriteTo(ref output, _repeated_pins_codec);
      wires_.WriteTo(ref output, _repeated_wires_codec);
      anchors_.WriteTo(ref output, _repeated_anchors_codec);
      patches_.WriteTo(ref output, _repeated_patches_codec);
      if (Revision != 0) {
        // Tag 272 as a varint: the low 7 bits, 0x10, are set with the continuation bit to give
        // 0x90 = 144, followed by 272 >> 7 = 2.
        output.WriteRawTag(144, 2);
        output.WriteInt32(Revision);
      }
      notes_.WriteTo(ref output, _repeated_notes_codec);
      frames_.WriteTo(ref output, _repeated_frames_codec);
      labels_.WriteTo(ref output, _repeated_labels_codec);
      badges_.WriteTo(ref output, _repeated_badges_codec);
      if (Archived != false) {
        // Tag 312 → (312 & 0x7F) | 0x80 = 184, then 312 >> 7 = 2. Pinned, Hidden, Enabled and Rank
        // below follow the same arithmetic.
        output.WriteRawTag(184, 2);
        output.WriteBool(Archived);
      }
      aliases_.WriteTo(ref output, _repeated_aliases_codec);
      if (Pinned != false) {
        output.WriteRawTag(200, 2);
        output.WriteBool(Pinned);
      }
      if (Hidden != false) {
        output.WriteRawTag(208, 2);
        output.WriteBool(Hidden);
      }
      if (Enabled != false) {
        output.WriteRawTag(216, 2);
        output.WriteBool(Enabled);
      }
      if (Rank != 0) {
        output.WriteRawTag(224, 2);
        output.WriteInt32(Rank);
      }
      tags_.WriteTo(ref output, _repeated_tags_codec);
      summaries_.WriteTo(ref output, _repeated_summaries_codec);
      if (Title.Length != 0) {
        // Tag 378 → (378 & 0x7F) | 0x80 = 250, then 2; it is followed by the UTF-8 length and the
        // bytes.
        output.WriteRawTag(250, 2);
        output.WriteString(Title);
      }
      flags_.WriteTo(ref output, _repeated_flags_codec);
      alerts_.WriteTo(ref output, _repeated_alerts_codec);
      holds_.WriteTo(ref output, _repeated_holds_codec);
      // Unknown fields always go last, after every known field, whatever field numbers they
      // carried.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// Adds up the same bytes InternalWriteTo will emit, field by field under the same non-default
    /// guards. Any change to one method must be repeated in the other, or length prefixes computed
    /// by an enclosing message will be wrong.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (Id != 0) {
        // One tag byte plus the varint length, for example Id = 300 needs 1 + 2 = 3 bytes. A
        // negative int32 is sign-extended and always takes 10 bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
      }
      if (Timestamp != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Timestamp);
      }
      size += items_.CalculateSize(_repeated_items_codec);
      size += zones_.CalculateSize(_repeated_zones_codec);
      size += bounds_.CalculateSize(_repeated_bounds_codec);
      if (origin_ != null) {
        // ComputeMessageSize counts the length prefix plus the nested body, which LabelSet
        // computes itself.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Origin);
      }
      if (Weight != 0F) {
        // One tag byte plus a fixed 4-byte float.
        size += 1 + 4;
      }
      size += samples_.CalculateSize(_repeated_samples_codec);
      size += markers_.CalculateSize(_repeated_markers_codec);
      // For a packed list, the codec's size covers the tag, the length prefix and every varint; an
      // empty list adds 0.
      size += layers_.CalculateSize(_repeated_layers_codec);
      if (Priority != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Priority);
      }
      size += categories_.CalculateSize(_repeated_categories_codec);
      size += links_.CalculateSize(_repeated_links_codec);
      size += backlinks_.CalculateSize(_repeated_backlinks_codec);
      // For example, Kinds holding [1, 2] adds 2 tag bytes, 1 length byte and 2 value bytes, 5 in
      // all.
      size += kinds_.CalculateSize(_repeated_kinds_codec);
      size += extraKinds_.CalculateSize(_repeated_extraKinds_codec);
      size += colors_.CalculateSize(_repeated_colors_codec);
      size += palettes_.CalculateSize(_repeated_palettes_codec);
      size += shades_.CalculateSize(_repeated_shades_codec);
      size += tones_.CalculateSize(_repeated_tones_codec);
      size += hues_.CalculateSize(_repeated_hues_codec);
      size += variants_.CalculateSize(_repeated_variants_codec);
      size += stages_.CalculateSize(_repeated_stages_codec);
      size += phases_.CalculateSize(_repeated_phases_codec);
      size += steps_.CalculateSize(_repeated_steps_codec);
      size += rungs_.CalculateSize(_repeated_rungs_codec);
      size += gates_.CalculateSize(_repeated_gates_codec);
      size += locks_.CalculateSize(_repeated_locks_codec);
      size += pins_.CalculateSize(_repeated_pins_codec);
      size += wires_.CalculateSize(_repeated_wires_codec);
      size += anchors_.CalculateSize(_repeated_anchors_codec);
      size += patches_.CalculateSize(_repeated_patches_codec);
      if (Revision != 0) {
        // Field numbers from 16 up use two-byte tags, so the constant here is 2 rather than 1.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Revision);
      }
      size += notes_.CalculateSize(_repeated_notes_codec);
      size += frames_.CalculateSize(_repeated_frames_codec);
      size += labels_.CalculateSize(_repeated_labels_codec);
      size += badges_.CalculateSize(_repeated_badges_codec);
      if (Archived != false) {
        // Two tag bytes plus the single byte of a true bool.
        size += 2 + 1;
      }
      size += aliases_.CalculateSize(_repeated_aliases_codec);
      if (Pinned != false) {
        size += 2 + 1;
      }
      if (Hidden != false) {
        size += 2 + 1;
      }
      if (Enabled != false) {
        size += 2 + 1;
      }
      if (Rank != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Rank);
      }
      size += tags_.CalculateSize(_repeated_tags_codec);
      size += summaries_.CalculateSize(_repeated_summaries_codec);
      if (Title.Length != 0) {
        // Two tag bytes plus ComputeStringSize, which counts the length varint and the UTF-8 byte
        // count, not the character count.
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Title);
      }
      size += flags_.CalculateSize(_repeated_flags_codec);
      size += alerts_.CalculateSize(_repeated_alerts_codec);
      size += holds_.CalculateSize(_repeated_holds_codec);
      if (_unknownFields != null) {
        // Adds the preserved unknown fields, which InternalWriteTo appends at the end.
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Merges another message into this one. Scalars are overwritten only when the other value is
    /// non-default, lists are appended, and Origin is merged recursively. The result matches
    /// parsing this message's bytes followed by the other's.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(Snapshot other) {
      // A null source is silently ignored rather than rejected.
      if (other == null) {
        return;
      }
      // Merging can never reset a value to 0, false or "": with this.Id = 5 and other.Id = 0, Id
      // stays 5.
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.Timestamp != 0L) {
        Timestamp = other.Timestamp;
      }
      // Appends after the existing elements: [a] merged with [b] gives [a, b]; duplicates are
      // kept.
      items_.Add(other.items_);
      zones_.Add(other.zones_);
      bounds_.Add(other.bounds_);
      // Origin is combined rather than replaced. An absent local Origin is first created empty,
      // then the other's fields are merged into it.
      if (other.origin_ != null) {
        if (origin_ == null) {
          Origin = new global::App.Messages.LabelSet();
        }
        Origin.MergeFrom(other.Origin);
      }
      if (other.Weight != 0F) {
        Weight = other.Weight;
      }
      samples_.Add(other.samples_);
      markers_.Add(other.markers_);
      layers_.Add(other.layers_);
      if (other.Priority != 0) {
        Priority = other.Priority;
      }
      categories_.Add(other.categories_);
      links_.Add(other.links_);
      backlinks_.Add(other.backlinks_);
      kinds_.Add(other.kinds_);
      extraKinds_.Add(other.extraKinds_);
      colors_.Add(other.colors_);
      palettes_.Add(other.palettes_);
      shades_.Add(other.shades_);
      tones_.Add(other.tones_);
      hues_.Add(other.hues_);
      variants_.Add(other.variants_);
      stages_.Add(other.stages_);
      phases_.Add(other.phases_);
      steps_.Add(other.steps_);
      rungs_.Add(other.rungs_);
      gates_.Add(other.gates_);
      locks_.Add(other.locks_);
      pins_.Add(other.pins_);
      wires_.Add(other.wires_);
      anchors_.Add(other.anchors_);
      patches_.Add(other.patches_);
      if (other.Revision != 0) {
        Revision = other.Revision;
      }
      notes_.Add(other.notes_);
      frames_.Add(other.frames_);
      labels_.Add(other.labels_);
      badges_.Add(other.badges_);
      if (other.Archived != false) {
        Archived = other.Archived;
      }
      aliases_.Add(other.aliases_);
      if (other.Pinned != false) {
        Pinned = other.Pinned;
      }
      if (other.Hidden != false) {
        Hidden = other.Hidden;
      }
      if (other.Enabled != false) {
        Enabled = other.Enabled;
      }
      if (other.Rank != 0) {
        Rank = other.Rank;
      }
      tags_.Add(other.tags_);
      summaries_.Add(other.summaries_);
      // An empty other.Title leaves the current title in place.
      if (other.Title.Length != 0) {
        Title = other.Title;
      }
      flags_.Add(other.flags_);
      alerts_.Add(other.alerts_);
      holds_.Add(other.holds_);
      // Combines both sets of unknown fields, so fields preserved on either side survive the
      // merge.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Merges the stream into this instance without clearing it first. For a clean parse, call it
    /// on a new instance or use Parser.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    /// <summary>
    /// Reads tags until the input ends, routing each one to its field. Scalars take the last value
    /// read, and lists and unknown fields accumulate.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 when the current message's input is used up, which ends the loop
      // normally.
      while ((tag = input.ReadTag()) != 0) {
        // Wire type 4 marks the end of a group, so the method stops and hands control back to
        // whatever is reading the enclosing group.
        if ((tag & 7) == 4) {
          return;
        }
        switch(tag) {
          default:
            // Any tag without a case here, including a known field arriving with an unexpected
            // wire type, is stored in the unknown fields instead of being dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // A field that appears twice keeps the later value, as the wire format requires for
            // scalars.
            Id = input.ReadInt32();
            break;
          }
          case 16: {
            Timestamp = input.ReadInt64();
            break;
          }
          case 26: {
            items_.AddEntriesFrom(ref input, _repeated_items_codec);
            break;
          }
          case 34: {
            zones_.AddEntriesFrom(ref input, _repeated_zones_codec);
            break;
          }
          case 42: {
            bounds_.AddEntriesFrom(ref input, _repeated_bounds_codec);
            break;
          }
          case 58: {
            // Field 7 arriving more than once merges into the same LabelSet rather than replacing
            // it, matching the object-level MergeFrom.
            if (origin_ == null) {
              Origin = new global::App.Messages.LabelSet();
            }
            input.ReadMessage(Origin);
            break;
          }
          case 69: {
            // Reads exactly 4 little-endian bytes for the fixed32 wire type.
            Weight = input.ReadFloat();
            break;
          }
          case 74: {
            samples_.AddEntriesFrom(ref input, _repeated_samples_codec);
            break;
          }
          case 82: {
            markers_.AddEntriesFrom(ref input, _repeated_markers_codec);
            break;
          }
          // Both tag forms lead to the same list: 88 = (11 << 3) | 0 carries one unpacked value,
          // and 90 carries a packed run. Data written either way therefore parses the same.
          case 88:
          case 90: {
            layers_.AddEntriesFrom(ref input, _repeated_layers_codec);
            break;
          }
          case 96: {
            Priority = input.ReadInt32();
            break;
          }
          case 104:
          case 106: {
            categories_.AddEntriesFrom(ref input, _repeated_categories_codec);
            break;
          }
          case 114: {
            links_.AddEntriesFrom(ref input, _repeated_links_codec);
            break;
          }
          case 122: {
            backlinks_.AddEntriesFrom(ref input, _repeated_backlinks_codec);
            break;
          }
          // Kinds accepts 128, unpacked, and 130, packed. Each enum list down to Holds has this
          // same pair of cases, two apart.
          case 128:
          case 130: {
            kinds_.AddEntriesFrom(ref input, _repeated_kinds_codec);
            break;
          }
          case 136:
          case 138: {
            extraKinds_.AddEntriesFrom(ref input, _repeated_extraKinds_codec);
            break;
          }
          case 144:
          case 146: {
            colors_.AddEntriesFrom(ref input, _repeated_colors_codec);
            break;
          }
          case 152:
          case 154: {
            palettes_.AddEntriesFrom(ref input, _repeated_palettes_codec);
            break;
          }
          case 160:
          case 162: {
            shades_.AddEntriesFrom(ref input, _repeated_shades_codec);
            break;
          }
          case 168:
          case 170: {
            tones_.AddEntriesFrom(ref input, _repeated_tones_codec);
            break;
          }
          case 176:
          case 178: {
            hues_.AddEntriesFrom(ref input, _repeated_hues_codec);
            break;
          }
          case 184:
          case 186: {
            variants_.AddEntriesFrom(ref input, _repeated_variants_codec);
            break;
          }
          case 192:
          case 194: {
            stages_.AddEntriesFrom(ref input, _repeated_stages_codec);
            break;
          }
          case 200:
          case 202: {
            phases_.AddEntriesFrom(ref input, _repeated_phases_codec);
            break;
          }
          case 208:
          case 210: {
            steps_.AddEntriesFrom(ref input, _repeated_steps_codec);
            break;
          }
          case 216:
          case 218: {
            rungs_.AddEntriesFrom(ref input, _repeated_rungs_codec);
            break;
          }
          case 224:
          case 226: {
            gates_.AddEntriesFrom(ref input, _repeated_gates_codec);
            break;
          }
          case 232:
          case 234: {
            locks_.AddEntriesFrom(ref input, _repeated_locks_codec);
            break;
          }
          case 240:
          case 242: {
            pins_.AddEntriesFrom(ref input, _repeated_pins_codec);
            break;
          }
          case 248:
          case 250: {
            wires_.AddEntriesFrom(ref input, _repeated_wires_codec);
            break;
          }
          case 258: {
            anchors_.AddEntriesFrom(ref input, _repeated_anchors_codec);
            break;
          }
          case 266: {
            patches_.AddEntriesFrom(ref input, _repeated_patches_codec);
            break;
          }
          // 272 is the decoded tag value; the two wire bytes 144, 2 have already been combined by
          // ReadTag.
          case 272: {
            Revision = input.ReadInt32();
            break;
          }
          case 282: {
            notes_.AddEntriesFrom(ref input, _repeated_notes_codec);
            break;
          }
          case 290: {
            frames_.AddEntriesFrom(ref input, _repeated_frames_codec);
            break;
          }
          case 298: {
            labels_.AddEntriesFrom(ref input, _repeated_labels_codec);
            break;
          }
          case 304:
          case 306: {
            badges_.AddEntriesFrom(ref input, _repeated_badges_codec);
            break;
          }
          case 312: {
            Archived = input.ReadBool();
            break;
          }
          case 322: {
            aliases_.AddEntriesFrom(ref input, _repeated_aliases_codec);
            break;
          }
          case 328: {
            Pinned = input.ReadBool();
            break;
          }
          case 336: {
            Hidden = input.ReadBool();
            break;
          }
          case 344: {
            Enabled = input.ReadBool();
            break;
          }
          case 352: {
            Rank = input.ReadInt32();
            break;
          }
          case 362: {
            tags_.AddEntriesFrom(ref input, _repeated_tags_codec);
            break;
          }
          case 370: {
            summaries_.AddEntriesFrom(ref input, _repeated_summaries_codec);
            break;
          }
          // ReadString decodes UTF-8 and never returns null, so the Title setter's null check
          // always passes here.
          case 378: {
            Title = input.ReadString();
            break;
          }
          case 384:
          case 386: {
            flags_.AddEntriesFrom(ref input, _repeated_flags_codec);
            break;
          }
          case 392:
          case 394: {
            alerts_.AddEntriesFrom(ref input, _repeated_alerts_codec);
            break;
          }
          // Holds, field 50, is the last known field; any higher field number falls to the default
          // case and is kept as an unknown field.
          case 400:
          case 402: {
            holds_.AddEntriesFrom(ref input, _repeated_holds_codec);
            break;
          }
        }
      }
    }
  }
  #endregion
}

#endregion Designer generated code
