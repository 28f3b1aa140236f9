/*
 * Defines the Protocol Buffers message that carries a session id, an event registration id and an
 * exchange id, numbered 1, 2 and 6. Every field is a scalar, so a copy is a plain field copy plus
 * a clone of the unknown-field set. Serialization, sizing, equality and hashing all skip the empty
 * string and zero in the same way. Parsing fills the properties from tags 10, 16 and 48 and keeps
 * any other tag in _unknownFields, so it is written back out unchanged.
 */
using System.Diagnostics;
using System.CodeDom.Compiler;
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace Raldano.Rpc.Grpc {
  public sealed class EventUnregistrationRequest : pb::IMessage<EventUnregistrationRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One parser shared by every caller; the lambda gives each parse its own empty instance.
    /// </summary>
    private static readonly pb::MessageParser<EventUnregistrationRequest> _parser = new pb::MessageParser<EventUnregistrationRequest>(() => new EventUnregistrationRequest());
    /// <summary>
    /// Null until an unknown tag is read or merged, and checked for null wherever it is used.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<EventUnregistrationRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Resolves this type's schema by its index in the reflection class's message list.
      get { return global::Raldano.Rpc.Grpc.RaldanoRpcGrpcReflection.Descriptor.MessageTypes[17]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public EventUnregistrationRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public EventUnregistrationRequest(EventUnregistrationRequest other) : this() {
      sessionId_ = other.sessionId_;
      eventRegistrationId_ = other.eventRegistrationId_;
      exchangeId_ = other.exchangeId_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public EventUnregistrationRequest Clone() {
      return new EventUnregistrationRequest(this);
    }

    /// <summary>Field number for the "sessionId" field.</summary>
    public const int SessionIdFieldNumber = 1;
    /// <summary>
    /// Empty by default, and the setter rejects null, so SessionId.Length is always safe to read
    /// below.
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

    /// <summary>Field number for the "eventRegistrationId" field.</summary>
    public const int EventRegistrationIdFieldNumber = 2;
    /// <summary>
    /// Zero is both the default and "not written", so sending 0 here is the same on the wire as
    /// omitting the field.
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
      return Equals(other as EventUnregistrationRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(EventUnregistrationRequest other) {
      // Null is never equal and the same instance always is; after that the three fields are
      // compared, then the unknown fields.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (SessionId != other.SessionId) return false;
      if (EventRegistrationId != other.EventRegistrationId) return false;
      if (ExchangeId != other.ExchangeId) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Only non-empty, non-zero fields are XORed into the starting value of 1, matching what gets
      // serialized.
      int hash = 1;
      if (SessionId.Length != 0) hash ^= SessionId.GetHashCode();
      if (EventRegistrationId != 0) hash ^= EventRegistrationId.GetHashCode();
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
      // The library calls InternalWriteTo below to do the encoding.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tags follow field number times eight plus wire type: field 1 as a string gives 10, and
      // varint fields 2 and 6 give 16 and 48.
      if (SessionId.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(SessionId);
      }
      if (EventRegistrationId != 0) {
        output.WriteRawTag(16);
        output.WriteUInt32(EventRegistrationId);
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
      // For example, SessionId "abc" with both ids zero takes 1 tag byte + 1 length byte + 3
      // characters = 5 bytes.
      int size = 0;
      if (SessionId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SessionId);
      }
      if (EventRegistrationId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(EventRegistrationId);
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
    public void MergeFrom(EventUnregistrationRequest other) {
      // A null source is ignored; empty or zero values in other leave the fields here untouched,
      // so a merge never clears anything.
      if (other == null) {
        return;
      }
      if (other.SessionId.Length != 0) {
        SessionId = other.SessionId;
      }
      if (other.EventRegistrationId != 0) {
        EventRegistrationId = other.EventRegistrationId;
      }
      if (other.ExchangeId != 0) {
        ExchangeId = other.ExchangeId;
      }
      // Brings over other's unknown fields alongside any already held.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Decoding runs through the library, which calls InternalMergeFrom below.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // The loop stops when ReadTag returns 0 at the end of input; a repeated tag overwrites the
      // earlier value.
      while ((tag = input.ReadTag()) != 0)
      switch(tag) {
          default:
            // Any unmatched tag, including fields 3 to 5 or a known number with a different wire
            // type, is kept for re-encoding rather than rejected.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Assigning through the property runs the null check, though ReadString yields a
            // string, never null.
            SessionId = input.ReadString();
            break;
          }
          case 16: {
            EventRegistrationId = input.ReadUInt32();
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
