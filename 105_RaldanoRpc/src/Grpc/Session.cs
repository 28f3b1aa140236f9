/*
 * Defines three protobuf message classes for a session's lifecycle. The first is the reply to
 * beginning a session, with the assigned session id and optional error data. The second is a
 * request naming the session to end, and the third is the reply to ending it, with only optional
 * error data. Each class follows the Google.Protobuf cycle: the static Parser makes an empty
 * instance, MergeFrom(CodedInputStream) fills it tag by tag, and WriteTo emits non-default fields
 * in field-number order followed by any kept unknown fields. CalculateSize mirrors WriteTo, so the
 * two change together. Equals and GetHashCode cover the set fields and the unknown fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Raldano.Rpc.Grpc {

  /// <summary>
  /// Reply holding the assigned session id as string field 1 and error data as submessage field 4;
  /// numbers 2 and 3 are not defined here.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class SessionBeginResponse : pb::IMessage<SessionBeginResponse> {
    /// <summary>
    /// Shared parser; the factory returns a fresh empty instance for each parse.
    /// </summary>
    private static readonly pb::MessageParser<SessionBeginResponse> _parser = new pb::MessageParser<SessionBeginResponse>(() => new SessionBeginResponse());
    /// <summary>
    /// Fields read from input that match no case below; null until the first one arrives.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<SessionBeginResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Position 1 in the reflection descriptor's message list, so it depends on the declaration
      // order there.
      get { return global::Raldano.Rpc.Grpc.RaldanoRpcGrpcReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public SessionBeginResponse() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public SessionBeginResponse(SessionBeginResponse other) : this() {
      // The id string is shared by reference, which strings allow; error data is deep-cloned so
      // the copy can be changed on its own.
      assignedSessionId_ = other.assignedSessionId_;
      ErrorData = other.errorData_ != null ? other.ErrorData.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public SessionBeginResponse Clone() {
      return new SessionBeginResponse(this);
    }

    /// <summary>Field number for the "assignedSessionId" field.</summary>
    public const int AssignedSessionIdFieldNumber = 1;
    /// <summary>
    /// "" means no id was assigned; in that state the field is not written at all.
    /// </summary>
    private string assignedSessionId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string AssignedSessionId {
      get { return assignedSessionId_; }
      set {
        // Null is rejected with ArgumentNullException, so the getter never returns null.
        assignedSessionId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "errorData" field.</summary>
    public const int ErrorDataFieldNumber = 4;
    private global::Raldano.Rpc.Grpc.ErrorData errorData_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::Raldano.Rpc.Grpc.ErrorData ErrorData {
      get { return errorData_; }
      set {
        errorData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as SessionBeginResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(SessionBeginResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Ordinal comparison of ids; submessages and unknown fields must also match for the messages
      // to be equal.
      if (AssignedSessionId != other.AssignedSessionId) return false;
      if (!object.Equals(ErrorData, other.ErrorData)) return false;
      return object.Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      // Default values add nothing to the hash, so an empty reply with no unknown fields hashes to
      // 1.
      if (AssignedSessionId.Length != 0) hash ^= AssignedSessionId.GetHashCode();
      if (errorData_ != null) hash ^= ErrorData.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (AssignedSessionId.Length != 0) {
        // Tag 10 = (1 << 3) | 2: field 1, length-delimited.
        output.WriteRawTag(10);
        output.WriteString(AssignedSessionId);
      }
      if (errorData_ != null) {
        // Tag 34 = (4 << 3) | 2: field 4, length-delimited.
        output.WriteRawTag(34);
        output.WriteMessage(ErrorData);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (AssignedSessionId.Length != 0) {
        // A 36-character ASCII id costs 1 tag byte + 1 length byte + 36 = 38 bytes; a
        // 200-character id needs a two-byte length varint, giving 1 + 2 + 200 = 203.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(AssignedSessionId);
      }
      if (errorData_ != null) {
        // Tag byte plus the error data's length prefix and body, matching what WriteMessage emits.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ErrorData);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(SessionBeginResponse other) {
      if (other == null) {
        return;
      }
      // An empty id in the source does not erase one already held here.
      if (other.AssignedSessionId.Length != 0) {
        AssignedSessionId = other.AssignedSessionId;
      }
      if (other.errorData_ != null) {
        // The error data is merged into the existing instance field by field, so fields the source
        // leaves unset keep their current values.
        if (errorData_ == null) {
          errorData_ = new global::Raldano.Rpc.Grpc.ErrorData();
        }
        ErrorData.MergeFrom(other.ErrorData);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // The loop stops when ReadTag returns 0 at end of input.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognised tags are kept so that WriteTo can emit them again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // If field 1 appears more than once, the last value read is the one kept.
            AssignedSessionId = input.ReadString();
            break;
          }
          case 34: {
            // A second field 4 in the input merges into the error data already read instead of
            // replacing it.
            if (errorData_ == null) {
              errorData_ = new global::Raldano.Rpc.Grpc.ErrorData();
            }
            input.ReadMessage(errorData_);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Ends a session. No other data is needed.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class SessionEndRequest : pb::IMessage<SessionEndRequest> {
    /// <summary>
    /// Shared parser for end-of-session requests.
    /// </summary>
    private static readonly pb::MessageParser<SessionEndRequest> _parser = new pb::MessageParser<SessionEndRequest>(() => new SessionEndRequest());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<SessionEndRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Position 2 in the descriptor's message list.
      get { return global::Raldano.Rpc.Grpc.RaldanoRpcGrpcReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public SessionEndRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public SessionEndRequest(SessionEndRequest other) : this() {
      // Only the id string and the unknown fields are copied; there are no submessages to clone.
      sessionId_ = other.sessionId_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public SessionEndRequest Clone() {
      return new SessionEndRequest(this);
    }

    /// <summary>Field number for the "sessionId" field.</summary>
    public const int SessionIdFieldNumber = 1;
    /// <summary>
    /// Field 1; with "" and no unknown fields, the request serializes to zero bytes.
    /// </summary>
    private string sessionId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string SessionId {
      get { return sessionId_; }
      set {
        // Null throws ArgumentNullException; "" is how the field is cleared.
        sessionId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as SessionEndRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(SessionEndRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Ids are compared ordinally and are case-sensitive.
      if (SessionId != other.SessionId) return false;
      return object.Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      // An empty id is skipped, so it does not change the starting hash of 1.
      if (SessionId.Length != 0) hash ^= SessionId.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (SessionId.Length != 0) {
        // Tag 10 marks field 1 as length-delimited; the string's length and UTF-8 bytes follow.
        output.WriteRawTag(10);
        output.WriteString(SessionId);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (SessionId.Length != 0) {
        // Example: an 8-character ASCII id takes 1 + (1 + 8) = 10 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SessionId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(SessionEndRequest other) {
      if (other == null) {
        return;
      }
      // Only a non-empty id replaces the current one.
      if (other.SessionId.Length != 0) {
        SessionId = other.SessionId;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // Replaces any earlier value, so the last field 1 in the input wins.
            SessionId = input.ReadString();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Reply to ending a session, carrying only error data at field 4; with that field null and no
  /// unknown fields, it serializes to zero bytes.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class SessionEndResponse : pb::IMessage<SessionEndResponse> {
    /// <summary>
    /// Shared parser for end-of-session replies.
    /// </summary>
    private static readonly pb::MessageParser<SessionEndResponse> _parser = new pb::MessageParser<SessionEndResponse>(() => new SessionEndResponse());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<SessionEndResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Position 3 in the descriptor's message list.
      get { return global::Raldano.Rpc.Grpc.RaldanoRpcGrpcReflection.Descriptor.MessageTypes[3]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public SessionEndResponse() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public SessionEndResponse(SessionEndResponse other) : this() {
      // Error data is deep-cloned, and a null source stays null in the copy.
      ErrorData = other.errorData_ != null ? other.ErrorData.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public SessionEndResponse Clone() {
      return new SessionEndResponse(this);
    }

    /// <summary>Field number for the "errorData" field.</summary>
    public const int ErrorDataFieldNumber = 4;
    private global::Raldano.Rpc.Grpc.ErrorData errorData_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::Raldano.Rpc.Grpc.ErrorData ErrorData {
      get { return errorData_; }
      set {
        errorData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as SessionEndResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(SessionEndResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Null on both sides counts as equal; otherwise the submessages' own Equals decides.
      if (!object.Equals(ErrorData, other.ErrorData)) return false;
      return object.Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      // Only a present error record adds to the hash.
      if (errorData_ != null) hash ^= ErrorData.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (errorData_ != null) {
        // Tag 34 = (4 << 3) | 2; the length prefix and body follow from WriteMessage.
        output.WriteRawTag(34);
        output.WriteMessage(ErrorData);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (errorData_ != null) {
        // One tag byte plus the length-prefixed size of the error data.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ErrorData);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(SessionEndResponse other) {
      if (other == null) {
        return;
      }
      // A present source record is merged into this one, creating an empty record first when none
      // exists.
      if (other.errorData_ != null) {
        if (errorData_ == null) {
          errorData_ = new global::Raldano.Rpc.Grpc.ErrorData();
        }
        ErrorData.MergeFrom(other.ErrorData);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          // Only field 4 is read into a property; a field 1 in the input, for example, is stored
          // among the unknown fields.
          case 34: {
            if (errorData_ == null) {
              errorData_ = new global::Raldano.Rpc.Grpc.ErrorData();
            }
            input.ReadMessage(errorData_);
            break;
          }
        }
      }
    }

  }

}

#endregion
