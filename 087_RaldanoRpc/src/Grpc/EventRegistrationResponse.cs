/*
 * Defines the Protocol Buffers reply to an event registration: an event registration id, an
 * optional ErrorData message and an exchange id. Its field numbers are 2, 4 and 6, so tags 16, 34
 * and 48 follow the same rule of field number times eight plus wire type. Fields 1, 3 and 5 have
 * no property here, so if any of them arrives it lands in _unknownFields. InternalWriteTo,
 * CalculateSize, Equals and GetHashCode all skip zero ids and a null ErrorData in the same way,
 * which keeps the encoded size, the bytes and equality consistent with each other.
 */
using System;
using System.Diagnostics;
using System.CodeDom.Compiler;
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace Raldano.Rpc.Grpc {
  public sealed class EventRegistrationResponse : pb::IMessage<EventRegistrationResponse>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One parser shared by all callers; each parse starts from a new empty instance made by the
    /// lambda.
    /// </summary>
    private static readonly pb::MessageParser<EventRegistrationResponse> _parser = new pb::MessageParser<EventRegistrationResponse>(() => new EventRegistrationResponse());
    /// <summary>
    /// Null until an unrecognised tag is read or merged; each use below checks for that.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<EventRegistrationResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Picks this type's schema by its position in the reflection class's message list.
      get { return global::Raldano.Rpc.Grpc.RaldanoRpcGrpcReflection.Descriptor.MessageTypes[16]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public EventRegistrationResponse() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public EventRegistrationResponse(EventRegistrationResponse other) : this() {
      eventRegistrationId_ = other.eventRegistrationId_;
      errorData_ = other.errorData_ != null ? other.errorData_.Clone() : null;
      exchangeId_ = other.exchangeId_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public EventRegistrationResponse Clone() {
      return new EventRegistrationResponse(this);
    }

    /// <summary>Field number for the "eventRegistrationId" field.</summary>
    public const int EventRegistrationIdFieldNumber = 2;
    /// <summary>
    /// Zero is the default and is never written, so on the wire a registration id of 0 cannot be
    /// told apart from one that was never set.
    /// </summary>
    private uint eventRegistrationId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public uint EventRegistrationId {
      get { return eventRegistrationId_; }
      set {
        eventRegistrationId_ = value;
      }
    }

    /// <summary>Field number for the "errorData" field.</summary>
    public const int ErrorDataFieldNumber = 4;
    /// <summary>
    /// Null means no error is present; only a non-null value is encoded, hashed or merged.
    /// </summary>
    private global::Raldano.Rpc.Grpc.ErrorData errorData_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Raldano.Rpc.Grpc.ErrorData ErrorData {
      get { return errorData_; }
      set {
        errorData_ = value;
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
      return Equals(other as EventRegistrationResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(EventRegistrationResponse other) {
      // Null is never equal and the same instance always is; otherwise the ids are compared, then
      // ErrorData through object.Equals so two nulls match, then the unknown fields.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (EventRegistrationId != other.EventRegistrationId) return false;
      if (!object.Equals(ErrorData, other.ErrorData)) return false;
      if (ExchangeId != other.ExchangeId) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // XORs in only the fields that InternalWriteTo would write, so equal messages produce equal
      // hashes.
      int hash = 1;
      if (EventRegistrationId != 0) hash ^= EventRegistrationId.GetHashCode();
      if (errorData_ != null) hash ^= ErrorData.GetHashCode();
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
      // The library encodes through InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields go out in ascending number order: 2 as a varint (16), 4 as a length-delimited
      // nested message (34), then 6 as a varint (48).
      if (EventRegistrationId != 0) {
        output.WriteRawTag(16);
        output.WriteUInt32(EventRegistrationId);
      }
      if (errorData_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(ErrorData);
      }
      if (ExchangeId != 0) {
        output.WriteRawTag(48);
        output.WriteUInt32(ExchangeId);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Each present field adds one tag byte plus its value; for example, EventRegistrationId 5
      // and ExchangeId 1 with no ErrorData give (1 + 1) + (1 + 1) = 4 bytes.
      int size = 0;
      if (EventRegistrationId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(EventRegistrationId);
      }
      if (errorData_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ErrorData);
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
    public void MergeFrom(EventRegistrationResponse other) {
      // A null source is ignored, and zero ids in other never overwrite the values here.
      if (other == null) {
        return;
      }
      if (other.EventRegistrationId != 0) {
        EventRegistrationId = other.EventRegistrationId;
      }
      if (other.errorData_ != null) {
        if (errorData_ == null) {
          ErrorData = new global::Raldano.Rpc.Grpc.ErrorData();
        }
        // The nested error is merged field by field into any ErrorData already present rather than
        // replacing it.
        ErrorData.MergeFrom(other.ErrorData);
      }
      if (other.ExchangeId != 0) {
        ExchangeId = other.ExchangeId;
      }
      // Carries other's unknown fields over, combined with any already held.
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
      // Reads tags until ReadTag returns 0 at the end of input; a repeated id simply keeps the
      // last value.
      while ((tag = input.ReadTag()) != 0)
      switch(tag) {
          default:
            // Tags not listed below, including field numbers 1, 3 and 5, are preserved rather than
            // dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 16: {
            EventRegistrationId = input.ReadUInt32();
            break;
          }
          case 34: {
            // Repeated occurrences of field 4 merge into one ErrorData instead of replacing it.
            if (errorData_ == null) {
              ErrorData = new global::Raldano.Rpc.Grpc.ErrorData();
            }
            input.ReadMessage(ErrorData);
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
