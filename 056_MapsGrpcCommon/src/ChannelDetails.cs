/*
 * Holds the details of one pub/sub channel and converts them to and from the protobuf wire format.
 * The fields are an id, a state, lists of announcer and listener client ids, a data type, a
 * selected flag, a data instance id and an update timestamp. Writing goes through WriteTo into
 * InternalWriteTo, and reading goes through MergeFrom(CodedInputStream) into InternalMergeFrom.
 * CalculateSize has to skip exactly the fields that InternalWriteTo skips. Fields still at their
 * default value (empty string, zero enum, false, null timestamp) are left off the wire, so a
 * message at defaults serializes to nothing but its unknown fields.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Maps.Grpc.Common {

#region Messages
/// <summary>
///pub/sub channel details
/// </summary>
public sealed class ChannelDetails : pb::IMessage<ChannelDetails>
    , pb::IBufferMessage
{
  /// <summary>
  /// Shared parser whose factory makes an empty instance for each parse; ChannelsResponse uses it
  /// to build every channel entry it reads.
  /// </summary>
  private static readonly pb::MessageParser<ChannelDetails> _parser = new pb::MessageParser<ChannelDetails>(() => new ChannelDetails());
  /// <summary>
  /// Keeps fields whose tags this type does not know, so a read followed by a write passes them
  /// through unchanged; stays null until one is met.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<ChannelDetails> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Looks the descriptor up by position 4 in the MessagesReflection message list, so it depends
    // on that list's order.
    get { return global::Maps.Grpc.Common.MessagesReflection.Descriptor.MessageTypes[4]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public ChannelDetails() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public ChannelDetails(ChannelDetails other) : this() {
    // The string fields can be shared with the source because strings are immutable; the lists and
    // the timestamp get their own copies below.
    channelId_ = other.channelId_;
    state_ = other.state_;
    announcers_ = other.announcers_.Clone();
    listeners_ = other.listeners_.Clone();
    dataType_ = other.dataType_;
    isSelected_ = other.isSelected_;
    dataInstanceId_ = other.dataInstanceId_;
    // A null timestamp means the field is unset, so it is copied as null rather than as an empty
    // Timestamp.
    dataUpdateTime_ = other.dataUpdateTime_ != null ? other.dataUpdateTime_.Clone() : null;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public ChannelDetails Clone() {
    return new ChannelDetails(this);
  }

  /// <summary>Field number for the "channel_id" field.</summary>
  public const int ChannelIdFieldNumber = 1;
  /// <summary>
  /// Starts empty rather than null, and the setter rejects null, so code here can call .Length on
  /// it without a null check.
  /// </summary>
  private string channelId_ = "";
  /// <summary>
  ///unique id for the channel
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string ChannelId {
    get { return channelId_; }
    set {
      // Throws on null, which keeps the not-null rule that GetHashCode, InternalWriteTo and
      // CalculateSize depend on.
      channelId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "state" field.</summary>
  public const int StateFieldNumber = 2;
  /// <summary>
  /// Enum value 0 counts as unset, so it is never written and never overwrites another value in
  /// MergeFrom.
  /// </summary>
  private global::Maps.Grpc.Common.ChannelState state_ = 0;
  /// <summary>
  ///state of the channel
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::Maps.Grpc.Common.ChannelState State {
    get { return state_; }
    set {
      state_ = value;
    }
  }

  /// <summary>Field number for the "announcers" field.</summary>
  public const int AnnouncersFieldNumber = 3;
  /// <summary>
  /// Tag 26 is field 3 with wire type 2 (3&lt;&lt;3|2), so announcers are written packed into a
  /// single length-delimited block.
  /// </summary>
  private static readonly pb::FieldCodec<global::Maps.Grpc.Common.ClientId> _repeated_announcers_codec
      = pb::FieldCodec.ForEnum(26, x => (int) x, x => (global::Maps.Grpc.Common.ClientId) x);
  /// <summary>
  /// Read-only with no setter: callers change the list in place, and the copy constructor and
  /// MergeFrom fill it through Clone and Add.
  /// </summary>
  private readonly pbc::RepeatedField<global::Maps.Grpc.Common.ClientId> announcers_ = new pbc::RepeatedField<global::Maps.Grpc.Common.ClientId>();
  /// <summary>
  ///list of announcer client IDs
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::Maps.Grpc.Common.ClientId> Announcers {
    get { return announcers_; }
  }

  /// <summary>Field number for the "listeners" field.</summary>
  public const int ListenersFieldNumber = 4;
  private static readonly pb::FieldCodec<global::Maps.Grpc.Common.ClientId> _repeated_listeners_codec
      = pb::FieldCodec.ForEnum(34, x => (int) x, x => (global::Maps.Grpc.Common.ClientId) x);
  private readonly pbc::RepeatedField<global::Maps.Grpc.Common.ClientId> listeners_ = new pbc::RepeatedField<global::Maps.Grpc.Common.ClientId>();
  /// <summary>
  ///list of listener client IDs
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::Maps.Grpc.Common.ClientId> Listeners {
    get { return listeners_; }
  }

  /// <summary>Field number for the "data_type" field.</summary>
  public const int DataTypeFieldNumber = 5;
  private string dataType_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string DataType {
    get { return dataType_; }
    set {
      dataType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "is_selected" field.</summary>
  public const int IsSelectedFieldNumber = 6;
  /// <summary>
  /// Only true goes on the wire; false is the default and is written as nothing.
  /// </summary>
  private bool isSelected_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool IsSelected {
    get { return isSelected_; }
    set {
      isSelected_ = value;
    }
  }

  /// <summary>Field number for the "data_instance_id" field.</summary>
  public const int DataInstanceIdFieldNumber = 7;
  private string dataInstanceId_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string DataInstanceId {
    get { return dataInstanceId_; }
    set {
      dataInstanceId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "data_update_time" field.</summary>
  public const int DataUpdateTimeFieldNumber = 8;
  /// <summary>
  /// Null means absent, and only a non-null value is hashed, written or sized.
  /// </summary>
  private global::Google.Protobuf.WellKnownTypes.Timestamp dataUpdateTime_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::Google.Protobuf.WellKnownTypes.Timestamp DataUpdateTime {
    get { return dataUpdateTime_; }
    set {
      // Unlike the string setters this one accepts null, which clears the field.
      dataUpdateTime_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    // The 'as' cast gives null for any other type, and the typed Equals returns false for null.
    return Equals(other as ChannelDetails);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(ChannelDetails other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Compares every field, including repeated and unknown ones, so two messages are equal only if
    // they would serialize the same way.
    if (ChannelId != other.ChannelId) return false;
    if (State != other.State) return false;
    // List equality checks count and order, so [A,B] and [B,A] are not equal.
    if(!announcers_.Equals(other.announcers_)) return false;
    if(!listeners_.Equals(other.listeners_)) return false;
    if (DataType != other.DataType) return false;
    if (IsSelected != other.IsSelected) return false;
    if (DataInstanceId != other.DataInstanceId) return false;
    // object.Equals copes with either timestamp being null and then calls Timestamp's own value
    // equality.
    if (!object.Equals(DataUpdateTime, other.DataUpdateTime)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Defaults are left out of the XOR so that a field at its default adds nothing, which fits
    // with defaults never being written.
    int hash = 1;
    if (ChannelId.Length != 0) hash ^= ChannelId.GetHashCode();
    if (State != 0) hash ^= State.GetHashCode();
    hash ^= announcers_.GetHashCode();
    hash ^= listeners_.GetHashCode();
    if (DataType.Length != 0) hash ^= DataType.GetHashCode();
    if (IsSelected != false) hash ^= IsSelected.GetHashCode();
    if (DataInstanceId.Length != 0) hash ^= DataInstanceId.GetHashCode();
    if (dataUpdateTime_ != null) hash ^= DataUpdateTime.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    // Gives a JSON-style text of the message for logging and debugging, not for use as a wire
    // format.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // Hands off to the buffer path, which in turn calls InternalWriteTo below.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Tag 10 is field 1 with wire type 2 (1<<3|2), and it goes before the UTF-8 string and its
    // length prefix.
    if (ChannelId.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(ChannelId);
    }
    if (State != 0) {
      // Tag 16 is field 2 with wire type 0 (2<<3|0), and the enum follows as a varint of its int
      // value.
      output.WriteRawTag(16);
      output.WriteEnum((int) State);
    }
    // Empty lists write nothing; otherwise each list goes out as one packed block tagged by its
    // codec, 26 or 34.
    announcers_.WriteTo(ref output, _repeated_announcers_codec);
    listeners_.WriteTo(ref output, _repeated_listeners_codec);
    if (DataType.Length != 0) {
      output.WriteRawTag(42);
      output.WriteString(DataType);
    }
    // Tag 48 is field 6 with wire type 0; the bool is written as one varint byte.
    if (IsSelected != false) {
      output.WriteRawTag(48);
      output.WriteBool(IsSelected);
    }
    if (DataInstanceId.Length != 0) {
      output.WriteRawTag(58);
      output.WriteString(DataInstanceId);
    }
    if (dataUpdateTime_ != null) {
      // Tag 66 is field 8 with wire type 2: the Timestamp is written as a nested message with a
      // length prefix.
      output.WriteRawTag(66);
      output.WriteMessage(DataUpdateTime);
    }
    // Unknown fields go last, after all known fields, in the order they were read.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (ChannelId.Length != 0) {
      // The 1 is the tag byte, since every field number here is below 16 and so fits in a one-byte
      // tag; ComputeStringSize adds the length prefix and the bytes.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ChannelId);
    }
    if (State != 0) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) State);
    }
    size += announcers_.CalculateSize(_repeated_announcers_codec);
    size += listeners_.CalculateSize(_repeated_listeners_codec);
    if (DataType.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(DataType);
    }
    if (IsSelected != false) {
      // One tag byte plus one byte for the bool varint, so a true flag costs 2 bytes.
      size += 1 + 1;
    }
    if (DataInstanceId.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(DataInstanceId);
    }
    if (dataUpdateTime_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(DataUpdateTime);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(ChannelDetails other) {
    // A null source merges nothing.
    if (other == null) {
      return;
    }
    // A scalar is copied over only when the source holds a non-default value, so a merge can never
    // reset a field to empty, 0 or false.
    if (other.ChannelId.Length != 0) {
      ChannelId = other.ChannelId;
    }
    if (other.State != 0) {
      State = other.State;
    }
    // Repeated fields are appended and not replaced: merging [A] into [B] gives [B,A].
    announcers_.Add(other.announcers_);
    listeners_.Add(other.listeners_);
    if (other.DataType.Length != 0) {
      DataType = other.DataType;
    }
    if (other.IsSelected != false) {
      IsSelected = other.IsSelected;
    }
    if (other.DataInstanceId.Length != 0) {
      DataInstanceId = other.DataInstanceId;
    }
    if (other.dataUpdateTime_ != null) {
      // Makes an empty Timestamp if none is present, so the source's seconds and nanos are merged
      // field by field and not copied as one object.
      if (dataUpdateTime_ == null) {
        DataUpdateTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
      }
      DataUpdateTime.MergeFrom(other.DataUpdateTime);
    }
    // Puts the source's unknown fields together with this message's own and returns the resulting
    // set, which may be null if neither side had any.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Hands off to the buffer path, which in turn calls InternalMergeFrom below.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag gives 0 at the end of input, so this loop reads fields in any order until the data
    // runs out; a repeated scalar field ends up holding its last value.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Any tag not listed below, including a known field with an unexpected wire type, is
          // kept as an unknown field and not thrown away.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          ChannelId = input.ReadString();
          break;
        }
        case 16: {
          State = (global::Maps.Grpc.Common.ChannelState) input.ReadEnum();
          break;
        }
        // Both 26 (packed, wire type 2) and 24 (one varint, wire type 0) are taken for field 3, so
        // either encoding of the list can be read.
        case 26:
        case 24: {
          announcers_.AddEntriesFrom(ref input, _repeated_announcers_codec);
          break;
        }
        case 34:
        case 32: {
          listeners_.AddEntriesFrom(ref input, _repeated_listeners_codec);
          break;
        }
        case 42: {
          DataType = input.ReadString();
          break;
        }
        case 48: {
          IsSelected = input.ReadBool();
          break;
        }
        case 58: {
          DataInstanceId = input.ReadString();
          break;
        }
        case 66: {
          // When field 8 shows up more than once, each copy is merged into the same Timestamp
          // instead of replacing it.
          if (dataUpdateTime_ == null) {
            DataUpdateTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
          }
          input.ReadMessage(DataUpdateTime);
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
