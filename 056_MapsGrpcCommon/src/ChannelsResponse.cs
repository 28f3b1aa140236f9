/*
 * Holds a list of ChannelDetails entries, in order, and converts it to and from the protobuf wire
 * format. Every entry is stored under field 1 as its own length-delimited nested message, and each
 * one is read back through ChannelDetails.Parser. The write, size and read paths follow the same
 * pattern as ChannelDetails. An empty list serializes to nothing but any unknown fields.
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
///list of channels
/// </summary>
public sealed class ChannelsResponse : pb::IMessage<ChannelsResponse>
    , pb::IBufferMessage
{
  private static readonly pb::MessageParser<ChannelsResponse> _parser = new pb::MessageParser<ChannelsResponse>(() => new ChannelsResponse());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<ChannelsResponse> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Looks the descriptor up by position 5 in the MessagesReflection message list, right after
    // ChannelDetails at position 4.
    get { return global::Maps.Grpc.Common.MessagesReflection.Descriptor.MessageTypes[5]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public ChannelsResponse() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public ChannelsResponse(ChannelsResponse other) : this() {
    // Gives the copy its own list, so adding or removing entries in the copy leaves the source
    // list as it was.
    channels_ = other.channels_.Clone();
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public ChannelsResponse Clone() {
    return new ChannelsResponse(this);
  }

  /// <summary>Field number for the "channels" field.</summary>
  public const int ChannelsFieldNumber = 1;
  /// <summary>
  /// Tag 10 is field 1 with wire type 2 (1&lt;&lt;3|2); messages can't be packed, so this tag is
  /// written again before every entry.
  /// </summary>
  private static readonly pb::FieldCodec<global::Maps.Grpc.Common.ChannelDetails> _repeated_channels_codec
      = pb::FieldCodec.ForMessage(10, global::Maps.Grpc.Common.ChannelDetails.Parser);
  /// <summary>
  /// Read-only with no setter: callers add or remove entries on the list itself.
  /// </summary>
  private readonly pbc::RepeatedField<global::Maps.Grpc.Common.ChannelDetails> channels_ = new pbc::RepeatedField<global::Maps.Grpc.Common.ChannelDetails>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::Maps.Grpc.Common.ChannelDetails> Channels {
    get { return channels_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as ChannelsResponse);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(ChannelsResponse other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Equal only if both lists have the same count and entries that are equal in the same order,
    // compared with ChannelDetails.Equals.
    if(!channels_.Equals(other.channels_)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // The list is hashed even when empty, because an empty list has a fixed hash.
    hash ^= channels_.GetHashCode();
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
    // Writes one tag, length and body for each entry; an empty list writes nothing.
    channels_.WriteTo(ref output, _repeated_channels_codec);
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    // Adds, for each entry, one tag byte, the length prefix and that entry's CalculateSize.
    size += channels_.CalculateSize(_repeated_channels_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(ChannelsResponse other) {
    if (other == null) {
      return;
    }
    // Appends the source's entries after the existing ones; it does not match entries by ChannelId
    // or merge them.
    channels_.Add(other.channels_);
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
    // Reads until ReadTag gives 0 at the end of input; each tag-10 field found adds one more
    // entry.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Fields with any other tag are kept so that writing the message again passes them
          // through.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // Each call parses one length-delimited ChannelDetails and appends it, so the list keeps
          // the order of the wire data.
          channels_.AddEntriesFrom(ref input, _repeated_channels_codec);
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
