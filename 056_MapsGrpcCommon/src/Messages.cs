/*
 * Defines three protobuf messages: a server version string, a request naming a client and a
 * channel, and a response carrying a channel's raw data as a string. Each class follows the same
 * pattern. Properties hold field values, and default values (empty string, enum zero) are never
 * written to the wire. CalculateSize predicts the encoded length, InternalWriteTo emits tagged
 * fields, and InternalMergeFrom reads tags until the input ends. The public WriteTo and
 * MergeFrom(CodedInputStream) route through the library's buffer paths into those explicit
 * IBufferMessage members, and unrecognized fields are kept so a read-then-write round trip
 * preserves them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Maps.Grpc.Common {

/// <summary>
/// Message with a single string field, number 1, holding a server version.
/// </summary>
public sealed class ServerVersionResponse : pb::IMessage<ServerVersionResponse>, pb::IBufferMessage {
  /// <summary>
  /// Shared static parser whose factory creates a fresh empty instance for each parse, so parsed
  /// messages never share state with one another.
  /// </summary>
  private static readonly pb::MessageParser<ServerVersionResponse> _parser = new pb::MessageParser<ServerVersionResponse>(() => new ServerVersionResponse());
  /// <summary>
  /// Stays null until an unrecognized field is read or merged in; the hash, size and write paths
  /// test for null before using it.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<ServerVersionResponse> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Index 15 is this message's position in the file descriptor's message list and has to match
    // the descriptor held by MessagesReflection.
    get { return global::Maps.Grpc.Common.MessagesReflection.Descriptor.MessageTypes[15]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public ServerVersionResponse() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public ServerVersionResponse(ServerVersionResponse other) : this() {
    // Strings are immutable, so copying the reference gives the clone an independent value.
    serverVersion_ = other.serverVersion_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public ServerVersionResponse Clone() {
    return new ServerVersionResponse(this);
  }

  /// <summary>Field number for the "serverVersion" field.</summary>
  public const int ServerVersionFieldNumber = 1;
  /// <summary>
  /// Empty string is both the default and the absent state: an empty version is omitted on write
  /// and ignored by merge.
  /// </summary>
  private string serverVersion_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string ServerVersion {
    get { return serverVersion_; }
    set {
      // Null is rejected with an exception, so the field is never null and the Length checks
      // elsewhere cannot throw.
      serverVersion_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    // The as cast yields null for a null argument or another type, which the typed overload turns
    // into false.
    return Equals(other as ServerVersionResponse);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(ServerVersionResponse other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // String operator comparison is ordinal; the unknown-field sets must also be equal for the
    // messages to be equal.
    if (ServerVersion != other.ServerVersion) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // A default-valued field adds nothing to the hash, matching its absence from the encoding;
    // equal messages still hash alike because Equals compares the same values.
    if (ServerVersion.Length != 0) hash ^= ServerVersion.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // Enters the library's buffer-based writer, which calls back into InternalWriteTo below.
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (ServerVersion.Length != 0) {
      // Tag 10 is field 1 shifted left by three, combined with wire type 2 (length-delimited).
      output.WriteRawTag(10);
      output.WriteString(ServerVersion);
    }
    if (_unknownFields != null) {
      // Re-emits any fields kept from parsing, after the known field.
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (ServerVersion.Length != 0) {
      // One byte for tag 10, plus the length prefix and the UTF-8 bytes; for example "1.2" gives 1
      // + 1 + 3 = 5. This has to agree with what InternalWriteTo writes.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ServerVersion);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(ServerVersionResponse other) {
    if (other == null) {
      return;
    }
    // Only a non-empty source value overwrites, so merging can never clear a version that is
    // already set.
    if (other.ServerVersion.Length != 0) {
      ServerVersion = other.ServerVersion;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Enters the library's buffer-based reader, which calls back into InternalMergeFrom below.
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // A zero tag marks the end of input, so the loop consumes everything it is given.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Any other tag, including field 1 sent with a different wire type, is stored instead of
          // being rejected.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // If field 1 appears more than once, the last value read wins.
          ServerVersion = input.ReadString();
          break;
        }
      }
    }
  }

}

/// <summary>
/// Request with a ClientId enum as field 1 and a channel identifier string as field 2.
/// </summary>
public sealed class ChannelRawDataRequest : pb::IMessage<ChannelRawDataRequest>, pb::IBufferMessage {
  private static readonly pb::MessageParser<ChannelRawDataRequest> _parser = new pb::MessageParser<ChannelRawDataRequest>(() => new ChannelRawDataRequest());
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<ChannelRawDataRequest> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Index 16 is this message's position in the file descriptor's message list.
    get { return global::Maps.Grpc.Common.MessagesReflection.Descriptor.MessageTypes[16]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public ChannelRawDataRequest() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public ChannelRawDataRequest(ChannelRawDataRequest other) : this() {
    // Enum and string values are both immutable, so plain assignment yields an independent copy.
    clientId_ = other.clientId_;
    channelId_ = other.channelId_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public ChannelRawDataRequest Clone() {
    return new ChannelRawDataRequest(this);
  }

  /// <summary>Field number for the "clientId" field.</summary>
  public const int ClientIdFieldNumber = 1;
  /// <summary>
  /// Enum zero is the default and counts as unset, so it is not written, hashed or merged.
  /// </summary>
  private global::Maps.Grpc.Common.ClientId clientId_ = 0;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::Maps.Grpc.Common.ClientId ClientId {
    get { return clientId_; }
    set {
      // No range check is made: any integer cast to the enum is stored unchanged.
      clientId_ = value;
    }
  }

  /// <summary>Field number for the "channelId" field.</summary>
  public const int ChannelIdFieldNumber = 2;
  private string channelId_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string ChannelId {
    get { return channelId_; }
    set {
      // Null is rejected, keeping ChannelId non-null for the Length checks below.
      channelId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as ChannelRawDataRequest);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(ChannelRawDataRequest other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Both known fields and the unknown-field set must match for equality.
    if (ClientId != other.ClientId) return false;
    if (ChannelId != other.ChannelId) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // Each field contributes to the hash only when it is non-default, in step with the encoding
    // rules.
    if (ClientId != 0) hash ^= ClientId.GetHashCode();
    if (ChannelId.Length != 0) hash ^= ChannelId.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Fields are written in field-number order. Tag 8 is field 1 as a varint and tag 18 is field
    // 2, length-delimited.
    if (ClientId != 0) {
      output.WriteRawTag(8);
      // The enum goes on the wire as its underlying integer.
      output.WriteEnum((int) ClientId);
    }
    if (ChannelId.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(ChannelId);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (ClientId != 0) {
      // For example, a ClientId whose number is 3 costs one tag byte plus one varint byte, so 2
      // bytes.
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ClientId);
    }
    if (ChannelId.Length != 0) {
      // For example, channel id "ab" costs 1 + 1 + 2 = 4 bytes; with the 2-byte ClientId above the
      // message totals 6.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ChannelId);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(ChannelRawDataRequest other) {
    if (other == null) {
      return;
    }
    // Each field merges independently, so a source that carries only a ChannelId leaves the
    // current ClientId in place.
    if (other.ClientId != 0) {
      ClientId = other.ClientId;
    }
    if (other.ChannelId.Length != 0) {
      ChannelId = other.ChannelId;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          // ReadEnum returns a raw integer; a number with no named member still passes through the
          // cast and is written back out unchanged.
          ClientId = (global::Maps.Grpc.Common.ClientId) input.ReadEnum();
          break;
        }
        case 18: {
          // A repeated field 2 is overwritten, so the last occurrence wins.
          ChannelId = input.ReadString();
          break;
        }
      }
    }
  }

}

/// <summary>
/// Response whose single string field, number 1, carries a channel's raw data; as a protobuf string
/// its content travels as UTF-8 text.
/// </summary>
public sealed class ChannelRawDataResponse : pb::IMessage<ChannelRawDataResponse>, pb::IBufferMessage {
  private static readonly pb::MessageParser<ChannelRawDataResponse> _parser = new pb::MessageParser<ChannelRawDataResponse>(() => new ChannelRawDataResponse());
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<ChannelRawDataResponse> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Index 17 is this message's position in the file descriptor's message list.
    get { return global::Maps.Grpc.Common.MessagesReflection.Descriptor.MessageTypes[17]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public ChannelRawDataResponse() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public ChannelRawDataResponse(ChannelRawDataResponse other) : this() {
    // Reference copy only; the string cannot be changed in place.
    channelRawData_ = other.channelRawData_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public ChannelRawDataResponse Clone() {
    return new ChannelRawDataResponse(this);
  }

  /// <summary>Field number for the "channelRawData" field.</summary>
  public const int ChannelRawDataFieldNumber = 1;
  /// <summary>
  /// An empty payload and a missing payload are indistinguishable after encoding, since empty is
  /// never written.
  /// </summary>
  private string channelRawData_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string ChannelRawData {
    get { return channelRawData_; }
    set {
      // Null is refused, so callers must pass an empty string rather than null when there is no
      // data.
      channelRawData_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as ChannelRawDataResponse);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(ChannelRawDataResponse other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // The full payload text is compared, so equality costs time proportional to its length.
    if (ChannelRawData != other.ChannelRawData) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // Hashing also walks the whole payload when it is non-empty.
    if (ChannelRawData.Length != 0) hash ^= ChannelRawData.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (ChannelRawData.Length != 0) {
      output.WriteRawTag(10);
      // Same tag as the other single-string message: field 1, length-delimited.
      output.WriteString(ChannelRawData);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (ChannelRawData.Length != 0) {
      // The length prefix grows with the data. A 200-character ASCII payload needs a two-byte
      // varint length, so the total is 1 + 2 + 200 = 203.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ChannelRawData);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(ChannelRawDataResponse other) {
    if (other == null) {
      return;
    }
    if (other.ChannelRawData.Length != 0) {
      // An empty source payload leaves the existing one untouched instead of erasing it.
      ChannelRawData = other.ChannelRawData;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Parsing goes through the buffer reader, which drives InternalMergeFrom.
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // Each occurrence of field 1 replaces the earlier one rather than appending to it.
          ChannelRawData = input.ReadString();
          break;
        }
      }
    }
  }

}

}

#endregion
