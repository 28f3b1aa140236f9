/*
 * Defines a Protocol Buffers message that carries a session id, an event stream id, an optional
 * ObjectReference, an event name, an event mode and an exchange id. Callers set the typed
 * properties. InternalWriteTo encodes them in field-number order and skips any field that holds
 * its default. InternalMergeFrom decodes tags back into the same properties. CalculateSize must
 * mirror InternalWriteTo field for field, or the length prefix written for this message will not
 * match its bytes. Tags the parser does not recognise are kept in _unknownFields, then written,
 * compared and hashed along with the known fields, so they survive a round trip.
 */
using System;
using System.Diagnostics;
using System.CodeDom.Compiler;
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace Raldano.Rpc.Grpc {
  public sealed class EventRegistrationRequest : pb::IMessage<EventRegistrationRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One shared parser for all callers; its factory lambda makes a fresh empty message for each
    /// parse, so parsed messages never share state.
    /// </summary>
    private static readonly pb::MessageParser<EventRegistrationRequest> _parser = new pb::MessageParser<EventRegistrationRequest>(() => new EventRegistrationRequest());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in, which is why every method below
    /// checks it for null before use.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<EventRegistrationRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the schema up by position in the reflection class's message list, so this index must
      // stay in step with that list's order.
      get { return global::Raldano.Rpc.Grpc.RaldanoRpcGrpcReflection.Descriptor.MessageTypes[15]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public EventRegistrationRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public EventRegistrationRequest(EventRegistrationRequest other) : this() {
      sessionId_ = other.sessionId_;
      eventStreamId_ = other.eventStreamId_;
      executingObject_ = other.executingObject_ != null ? other.executingObject_.Clone() : null;
      eventName_ = other.eventName_;
      eventMode_ = other.eventMode_;
      exchangeId_ = other.exchangeId_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public EventRegistrationRequest Clone() {
      return new EventRegistrationRequest(this);
    }

    /// <summary>Field number for the "sessionId" field.</summary>
    public const int SessionIdFieldNumber = 1;
    /// <summary>
    /// Starts as the empty string rather than null, and the setter rejects null through
    /// CheckNotNull, so the Length checks below never meet a null.
    /// </summary>
    private string sessionId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string SessionId {
      get { return sessionId_; }
      set {
        sessionId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "eventStreamId" field.</summary>
    public const int EventStreamIdFieldNumber = 2;
    private uint eventStreamId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public uint EventStreamId {
      get { return eventStreamId_; }
      set {
        eventStreamId_ = value;
      }
    }

    /// <summary>Field number for the "executingObject" field.</summary>
    public const int ExecutingObjectFieldNumber = 3;
    /// <summary>
    /// Null means the field is absent; unlike the string properties, this setter accepts null
    /// without complaint.
    /// </summary>
    private global::Raldano.Rpc.Grpc.ObjectReference executingObject_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Raldano.Rpc.Grpc.ObjectReference ExecutingObject {
      get { return executingObject_; }
      set {
        executingObject_ = value;
      }
    }

    /// <summary>Field number for the "eventName" field.</summary>
    public const int EventNameFieldNumber = 4;
    private string eventName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string EventName {
      get { return eventName_; }
      set {
        eventName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "eventMode" field.</summary>
    public const int EventModeFieldNumber = 5;
    /// <summary>
    /// EventmodeStandard is the default value: it is neither written nor hashed, so on the wire a
    /// message set to it looks the same as one never set.
    /// </summary>
    private global::Raldano.Rpc.Grpc.EventMode eventMode_ = global::Raldano.Rpc.Grpc.EventMode.EventmodeStandard;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Raldano.Rpc.Grpc.EventMode EventMode {
      get { return eventMode_; }
      set {
        eventMode_ = value;
      }
    }

    /// <summary>Field number for the "exchangeId" field.</summary>
    public const int ExchangeIdFieldNumber = 6;
    private uint exchangeId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public uint ExchangeId {
      get { return exchangeId_; }
      set {
        exchangeId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as EventRegistrationRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(EventRegistrationRequest other) {
      // Null is never equal, and the same instance always is; after that fields are compared one
      // by one, with object.Equals on the nested message so two nulls match, and the unknown-field
      // sets last.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (SessionId != other.SessionId) return false;
      if (EventStreamId != other.EventStreamId) return false;
      if (!object.Equals(ExecutingObject, other.ExecutingObject)) return false;
      if (EventName != other.EventName) return false;
      if (EventMode != other.EventMode) return false;
      if (ExchangeId != other.ExchangeId) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only non-default fields, the same skips InternalWriteTo makes, so
      // two messages that Equals calls equal also hash alike.
      int hash = 1;
      if (SessionId.Length != 0) hash ^= SessionId.GetHashCode();
      if (EventStreamId != 0) hash ^= EventStreamId.GetHashCode();
      if (executingObject_ != null) hash ^= ExecutingObject.GetHashCode();
      if (EventName.Length != 0) hash ^= EventName.GetHashCode();
      if (EventMode != global::Raldano.Rpc.Grpc.EventMode.EventmodeStandard) hash ^= EventMode.GetHashCode();
      if (ExchangeId != 0) hash ^= ExchangeId.GetHashCode();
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
      // Hands off to the library, which reaches InternalWriteTo below through IBufferMessage.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each raw tag is the field number shifted left three bits plus the wire type: field 1,
      // length-delimited (2), gives 8 + 2 = 10; varint fields 2, 5 and 6 give 16, 40 and 48;
      // length-delimited fields 3 and 4 give 26 and 34.
      if (SessionId.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(SessionId);
      }
      if (EventStreamId != 0) {
        output.WriteRawTag(16);
        output.WriteUInt32(EventStreamId);
      }
      if (executingObject_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(ExecutingObject);
      }
      if (EventName.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(EventName);
      }
      if (EventMode != global::Raldano.Rpc.Grpc.EventMode.EventmodeStandard) {
        output.WriteRawTag(40);
        output.WriteEnum((int) EventMode);
      }
      if (ExchangeId != 0) {
        output.WriteRawTag(48);
        output.WriteUInt32(ExchangeId);
      }
      // Unknown fields are appended after the known ones, keeping the bytes they arrived with.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Each present field costs one tag byte (every tag here is below 128, so its varint fits in
      // one byte) plus its value; for example, EventStreamId 300 needs a two-byte varint, adding 1
      // + 2 = 3.
      int size = 0;
      if (SessionId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SessionId);
      }
      if (EventStreamId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(EventStreamId);
      }
      if (executingObject_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ExecutingObject);
      }
      if (EventName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(EventName);
      }
      if (EventMode != global::Raldano.Rpc.Grpc.EventMode.EventmodeStandard) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) EventMode);
      }
      if (ExchangeId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ExchangeId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(EventRegistrationRequest other) {
      // A null source is ignored. Only non-default values in other overwrite, so a merge can never
      // reset a field here back to empty or zero. The nested reference is merged into, after being
      // created if absent, rather than replaced.
      if (other == null) {
        return;
      }
      if (other.SessionId.Length != 0) {
        SessionId = other.SessionId;
      }
      if (other.EventStreamId != 0) {
        EventStreamId = other.EventStreamId;
      }
      if (other.executingObject_ != null) {
        if (executingObject_ == null) {
          ExecutingObject = new global::Raldano.Rpc.Grpc.ObjectReference();
        }
        ExecutingObject.MergeFrom(other.ExecutingObject);
      }
      if (other.EventName.Length != 0) {
        EventName = other.EventName;
      }
      if (other.EventMode != global::Raldano.Rpc.Grpc.EventMode.EventmodeStandard) {
        EventMode = other.EventMode;
      }
      if (other.ExchangeId != 0) {
        ExchangeId = other.ExchangeId;
      }
      // Combines other's unknown fields with any already held here.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Parsing goes through the library, which calls InternalMergeFrom below with a parse
      // context.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop; if a scalar tag appears twice,
      // the later value overwrites the earlier.
      while ((tag = input.ReadTag()) != 0)
      switch(tag) {
          default:
            // Any tag not matched below is kept here rather than rejected, including a known field
            // number sent with a different wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            SessionId = input.ReadString();
            break;
          }
          case 16: {
            EventStreamId = input.ReadUInt32();
            break;
          }
          case 26: {
            // A second occurrence of field 3 merges into the existing object instead of starting a
            // new one.
            if (executingObject_ == null) {
              ExecutingObject = new global::Raldano.Rpc.Grpc.ObjectReference();
            }
            input.ReadMessage(ExecutingObject);
            break;
          }
          case 34: {
            EventName = input.ReadString();
            break;
          }
          case 40: {
            // The integer read is cast straight to the enum, so a number with no named member is
            // stored as is.
            EventMode = (global::Raldano.Rpc.Grpc.EventMode) input.ReadEnum();
            break;
          }
          case 48: {
            ExchangeId = input.ReadUInt32();
            break;
          }
        }
    }
  }
}
