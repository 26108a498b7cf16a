/*
 * Holds one protobuf message with three scalar fields: an enum as field 1, an int32 as field 2 and
 * an int64 as field 3. Serialization goes from WriteTo through WriteRawMessage into
 * InternalWriteTo, and parsing goes from MergeFrom(CodedInputStream) through ReadRawMessage into
 * InternalMergeFrom. A field holding zero is never written and never copied by a merge, so zero
 * and unset cannot be told apart. Tags the code does not recognise are kept in _unknownFields and
 * written back after the known fields.
 */
namespace Messages;
[global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
public sealed class SensorReading : global::Google.Protobuf.IMessage<SensorReading>, global::Google.Protobuf.IBufferMessage
{
  /// <summary>
  /// Builds each empty instance through ParserFactory.Create before the parser fills it from input.
  /// </summary>
  private static readonly global::Google.Protobuf.MessageParser<SensorReading> _parser = new global::Google.Protobuf.MessageParser<SensorReading>(new global::System.Func<SensorReading>(ParserFactory.Instance.Create));
  /// <summary>
  /// Stays null until an unrecognised tag is read or a merge brings unknown fields in.
  /// </summary>
  private global::Google.Protobuf.UnknownFieldSet _unknownFields;
  private LanguageIdentifier _kind;
  [global::System.Diagnostics.DebuggerNonUserCode]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public LanguageIdentifier Kind {
    get { return _kind; }
    set {
      _kind = value;
    }
  }
  private int _channel;
  [global::System.Diagnostics.DebuggerNonUserCode]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int Channel {
    get { return _channel; }
    set {
      _channel = value;
    }
  }
  private long _timestamp;
  [global::System.Diagnostics.DebuggerNonUserCode]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public long Timestamp {
    get { return _timestamp; }
    set {
      _timestamp = value;
    }
  }
  [global::System.Diagnostics.DebuggerNonUserCode]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static global::Google.Protobuf.MessageParser<SensorReading> Parser { get { return _parser; } }
  [global::System.Diagnostics.DebuggerNonUserCode]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  global::Google.Protobuf.Reflection.MessageDescriptor global::Google.Protobuf.IMessage.Descriptor {
    // Any caller that needs the message descriptor gets a NotSupportedException here.
    get { throw new global::System.NotSupportedException("descriptors stripped"); }
  }
  [global::System.Diagnostics.DebuggerNonUserCode]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public SensorReading() {
  }
  [global::System.Diagnostics.DebuggerNonUserCode]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public SensorReading(SensorReading other) : this() {
    _kind = other._kind;
    _channel = other._channel;
    _timestamp = other._timestamp;
    // Cloning the unknown fields keeps the copy from sharing that set with the source.
    _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
  }
  [global::System.Diagnostics.DebuggerNonUserCode]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public SensorReading Clone() {
    return new SensorReading(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCode]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override bool Equals(object other) {
    // Any object that is not a SensorReading becomes null through "as" and therefore compares
    // unequal.
    return Equals(other as SensorReading);
  }
  [global::System.Diagnostics.DebuggerNonUserCode]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool Equals(SensorReading other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Kind != other.Kind) return false;
    if (Channel != other.Channel) return false;
    if (Timestamp != other.Timestamp) return false;
    return Equals(_unknownFields, other._unknownFields);
  }
  [global::System.Diagnostics.DebuggerNonUserCode]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // Skipping zero fields still agrees with Equals, because equal messages have the same fields
    // at zero.
    if (Kind != 0) hash ^= Kind.GetHashCode();
    if (Channel != 0) hash ^= Channel.GetHashCode();
    if (Timestamp != 0L) hash ^= Timestamp.GetHashCode();
    if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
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
    // Each tag is the field number shifted left by three, OR'd with wire type 0 for a varint, so
    // field 1 gives 8, field 2 gives 16 and field 3 gives 24.
    if (Kind != 0) {
      output.WriteRawTag(8);
      output.WriteEnum((int) Kind);
    }
    if (Channel != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(Channel);
    }
    if (Timestamp != 0L) {
      output.WriteRawTag(24);
      output.WriteInt64(Timestamp);
    }
    // Unknown fields are written last, after all known fields.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }
  [global::System.Diagnostics.DebuggerNonUserCode]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (Kind != 0) {
      // The leading 1 is the tag byte, since tags below 128 fit in one varint byte. For example,
      // Channel = 300 needs two 7-bit groups, so it adds 1 + 2 = 3 bytes.
      size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeEnumSize((int) Kind);
    }
    if (Channel != 0) {
      size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeInt32Size(Channel);
    }
    if (Timestamp != 0L) {
      size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeInt64Size(Timestamp);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }
  [global::System.Diagnostics.DebuggerNonUserCode]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(SensorReading other) {
    // Merging null leaves this message unchanged.
    if (other == null) {
      return;
    }
    // Only nonzero values overwrite, so merging a reading whose Channel is 0 keeps the current
    // Channel.
    if (other.Kind != 0) {
      Kind = other.Kind;
    }
    if (other.Channel != 0) {
      Channel = other.Channel;
    }
    if (other.Timestamp != 0L) {
      Timestamp = other.Timestamp;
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
      // Wire type 4 ends a group, so parsing stops here and leaves that tag to whoever is reading
      // the enclosing group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch (tag) {
        // Besides new field numbers, this also catches a known field sent with another wire type:
        // tag 10 is field 1 as wire type 2, so it is stored as unknown instead of being read as
        // Kind.
        default:
          _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          // The cast keeps any integer read, including numbers that match no named
          // LanguageIdentifier value.
          Kind = (LanguageIdentifier) input.ReadEnum();
          break;
        }
        case 16: {
          Channel = input.ReadInt32();
          break;
        }
        case 24: {
          Timestamp = input.ReadInt64();
          break;
        }
      }
    }
  }
  [global::System.Serializable]
  private sealed class ParserFactory {
    /// <summary>
    /// One shared factory instance supplies the Create delegate that the static parser uses.
    /// </summary>
    public static readonly ParserFactory Instance = new ParserFactory();
    internal SensorReading Create() {
      return new SensorReading();
    }
  }
}
