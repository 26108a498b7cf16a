/*
 * Holds one record made of two enum values, a string and a double, and converts it to and from the
 * protocol buffer wire format. Each field is written only when it differs from its default (enum
 * 0, empty string, 0.0). MergeFrom, GetHashCode and CalculateSize apply the same default test, so
 * they must change together with InternalWriteTo. Parsing enters InternalMergeFrom through Parser
 * or MergeFrom(CodedInputStream). Tags it does not recognize are kept in _unknownFields and
 * written back after the known fields.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace Messages;

[global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
public sealed class Measurement : pb::IMessage<Measurement>
    , pb::IMessage
    , pb::IDeepCloneable<Measurement>
    , pb::IBufferMessage
{
    /// <summary>
    /// The parser's factory builds an empty Measurement, which parsing then fills.
    /// </summary>
    private static readonly pb::MessageParser<Measurement> _parser = new pb::MessageParser<Measurement>(() => new Measurement());
    /// <summary>
    /// Stays null until an unrecognized tag is read, and every use tolerates null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<Measurement> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Code that asks for the message descriptor gets a NotSupportedException rather than a
      // descriptor.
      get { throw new global::System.NotSupportedException("descriptors stripped"); }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Measurement() {
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Measurement(Measurement other) : this() {
      // Every field is a value or an immutable string, so plain assignment already gives an
      // independent copy; only the unknown fields need cloning.
      kind_ = other.kind_;
      level_ = other.level_;
      name_ = other.name_;
      weight_ = other.weight_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Measurement Clone() {
      return new Measurement(this);
    }

    /// <summary>
    /// The enum's 0 value is the default and counts as unset, so it is never written or merged over
    /// another value.
    /// </summary>
    private LanguageDetectionModel kind_;

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public LanguageDetectionModel Kind {
      get { return kind_; }
      set {
        kind_ = value;
      }
    }

    private LanguageIdentifier level_;

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public LanguageIdentifier Level {
      get { return level_; }
      set {
        level_ = value;
      }
    }

    /// <summary>
    /// Starts as an empty string, and the setter rejects null, so Name.Length is always safe to
    /// read.
    /// </summary>
    private string name_ = "";

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// A weight of 0.0 counts as unset and is not written.
    /// </summary>
    private double weight_;

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double Weight {
      get { return weight_; }
      set {
        weight_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as Measurement);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(Measurement other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Kind != other.Kind) return false;
      if (Level != other.Level) return false;
      if (Name != other.Name) return false;
      // Compares bit patterns rather than using ==, so NaN equals an identical NaN while 0.0 and
      // -0.0 are unequal.
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Weight, other.Weight)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (Kind != 0) hash ^= Kind.GetHashCode();
      if (Level != 0) hash ^= Level.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      // The test -0.0 != 0D is false, so a weight of negative zero adds nothing to the hash, just
      // like 0.0.
      if (Weight != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Weight);
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Kind != 0) {
        // Tag 8 is (1 << 3) | 0: field 1 sent as a varint.
        output.WriteRawTag(8);
        output.WriteEnum((int) Kind);
      }
      if (Level != 0) {
        // Tag 16 is (2 << 3) | 0: field 2 sent as a varint.
        output.WriteRawTag(16);
        output.WriteEnum((int) Level);
      }
      if (Name.Length != 0) {
        // Tag 26 is (3 << 3) | 2: field 3 as a length-delimited string.
        output.WriteRawTag(26);
        output.WriteString(Name);
      }
      // The test -0.0 != 0D is false, so a negative-zero weight is not written and reads back as
      // 0.0.
      if (Weight != 0D) {
        // Tag 33 is (4 << 3) | 1, wire type 1, a fixed 64-bit value. That is why CalculateSize
        // adds a flat 1 + 8 bytes.
        output.WriteRawTag(33);
        output.WriteDouble(Weight);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (Kind != 0) {
        // The enum size is the varint length of its int value: a value of 1 takes one byte, so 2
        // bytes with the tag. A negative value takes ten.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Kind);
      }
      if (Level != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Level);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Weight != 0D) {
        size += 1 + 8;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(Measurement other) {
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge cannot reset a field back to 0, empty or
      // 0.0.
      if (other.Kind != 0) {
        Kind = other.Kind;
      }
      if (other.Level != 0) {
        Level = other.Level;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Weight != 0D) {
        Weight = other.Weight;
      }
      // The unknown fields of both messages are combined.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // ReadEnum yields the raw int, and the cast keeps a number with no named member in
            // Kind instead of sending it to unknown fields.
            Kind = (LanguageDetectionModel) input.ReadEnum();
            break;
          }
          case 16: {
            Level = (LanguageIdentifier) input.ReadEnum();
            break;
          }
          case 26: {
            Name = input.ReadString();
            break;
          }
          case 33: {
            // When field 4 appears more than once on the wire, the last value read is the one
            // kept.
            Weight = input.ReadDouble();
            break;
          }
        }
      }
    }
}
