/*
 * Defines three protocol buffer messages for a remote call. CallRequest names a session, a target
 * ObjectReference and a method, and carries a list of GenericValue parameters. CallResponse
 * carries a GenericValue return value and an ErrorData, and CorrelationData holds trace and
 * call-stack identifiers that CallRequest embeds as field 15. Each class reads wire tags into
 * fields through Parser or MergeFrom(CodedInputStream), and CalculateSize and WriteTo emit only
 * non-default fields, in field-number order. Unrecognised tags are kept in _unknownFields and
 * written back out, so a parse-then-write round trip keeps them, and CallRequest and CallResponse
 * both use field 6 and tag 48 for ExchangeId.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Raldano.Rpc.Grpc {
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed partial class CallRequest : pb::IMessage<CallRequest> {
    /// <summary>
    /// Shared parser whose factory creates an empty CallRequest that parsing then fills through
    /// MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<CallRequest> _parser = new pb::MessageParser<CallRequest>(() => new CallRequest());
    /// <summary>
    /// Holds fields read from the wire whose tags this class does not recognise; it stays null
    /// until one is seen, and every method that uses it checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<CallRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Position 6 in the reflection descriptor's list of message types; the index must match that
      // list's order, and CallResponse and CorrelationData use 7 and 8.
      get { return global::Raldano.Rpc.Grpc.RaldanoRpcGrpcReflection.Descriptor.MessageTypes[6]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public CallRequest() {
      // Runs only if another part of this partial class gives the hook a body; the copy
      // constructor reaches it too through this().
      OnConstruction();
    }

    partial void OnConstruction();

    /// <summary>
    /// Copy constructor: strings and the exchange id are immutable and are shared, while
    /// submessages and unknown fields are cloned and the parameter list gets its own RepeatedField,
    /// so adding parameters to the copy leaves the original's list alone.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public CallRequest(CallRequest other) : this() {
      sessionId_ = other.sessionId_;
      // Null is kept as null rather than replaced with an empty message, so the copy still reports
      // field 2 as absent.
      ExecutingObject = other.executingObject_ != null ? other.ExecutingObject.Clone() : null;
      methodName_ = other.methodName_;
      exchangeId_ = other.exchangeId_;
      parameters_ = other.parameters_.Clone();
      CorrelationData = other.correlationData_ != null ? other.CorrelationData.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public CallRequest Clone() {
      return new CallRequest(this);
    }

    /// <summary>
    /// Field 1, tag 10 = (1 &lt;&lt; 3) | 2 for length-delimited data. The setter rejects null
    /// through CheckNotNull, which throws ArgumentNullException, so the Length checks below never
    /// meet null.
    /// </summary>
    public const int SessionIdFieldNumber = 1;
    private string sessionId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string SessionId {
      get { return sessionId_; }
      set {
        sessionId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// Field 2, tag 18; unlike the string fields it may be null, and null means the field is absent
    /// and is not written.
    /// </summary>
    public const int ExecutingObjectFieldNumber = 2;
    private global::Raldano.Rpc.Grpc.ObjectReference executingObject_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::Raldano.Rpc.Grpc.ObjectReference ExecutingObject {
      get { return executingObject_; }
      set {
        executingObject_ = value;
      }
    }

    public const int MethodNameFieldNumber = 3;
    private string methodName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string MethodName {
      get { return methodName_; }
      set {
        methodName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// Field 6, tag 48 = (6 &lt;&lt; 3) | 0 for a varint; zero is the default, so it is neither
    /// written nor merged over a non-zero value.
    /// </summary>
    public const int ExchangeIdFieldNumber = 6;
    private uint exchangeId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public uint ExchangeId {
      get { return exchangeId_; }
      set {
        exchangeId_ = value;
      }
    }

    /// <summary>
    /// Field 10, a repeated message: the codec uses tag 82 = (10 &lt;&lt; 3) | 2 and parses each
    /// element with GenericValue.Parser.
    /// </summary>
    public const int ParametersFieldNumber = 10;
    private static readonly pb::FieldCodec<global::Raldano.Rpc.Grpc.GenericValue> _repeated_parameters_codec
        = pb::FieldCodec.ForMessage(82, global::Raldano.Rpc.Grpc.GenericValue.Parser);
    /// <summary>
    /// Readonly and never null; there is no setter, so callers add or clear items on the list
    /// returned by Parameters.
    /// </summary>
    private readonly pbc::RepeatedField<global::Raldano.Rpc.Grpc.GenericValue> parameters_ = new pbc::RepeatedField<global::Raldano.Rpc.Grpc.GenericValue>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<global::Raldano.Rpc.Grpc.GenericValue> Parameters {
      get { return parameters_; }
    }

    /// <summary>
    /// Field 15, tag 122 = (15 &lt;&lt; 3) | 2, which still fits in one tag byte; CalculateSize
    /// relies on that when it adds 1 for the tag.
    /// </summary>
    public const int CorrelationDataFieldNumber = 15;
    private global::Raldano.Rpc.Grpc.CorrelationData correlationData_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::Raldano.Rpc.Grpc.CorrelationData CorrelationData {
      get { return correlationData_; }
      set {
        correlationData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      // The as cast turns an argument of any other type into null, which the typed overload
      // answers with false.
      return Equals(other as CallRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(CallRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Strings compare by value, and object.Equals treats two null submessages as equal and
      // otherwise calls the submessage's own Equals. Parameters compare element by element in
      // order, and unknown fields count too, so messages differing only in unrecognised data are
      // not equal.
      if (SessionId != other.SessionId) return false;
      if (!object.Equals(ExecutingObject, other.ExecutingObject)) return false;
      if (MethodName != other.MethodName) return false;
      if (ExchangeId != other.ExchangeId) return false;
      if(!parameters_.Equals(other.parameters_)) return false;
      if (!object.Equals(CorrelationData, other.CorrelationData)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // Combines field hashes by XOR starting from 1; fields at their default are left out, while
      // the parameter list is always mixed in, even when empty.
      int hash = 1;
      if (SessionId.Length != 0) hash ^= SessionId.GetHashCode();
      if (executingObject_ != null) hash ^= ExecutingObject.GetHashCode();
      if (MethodName.Length != 0) hash ^= MethodName.GetHashCode();
      if (ExchangeId != 0) hash ^= ExchangeId.GetHashCode();
      hash ^= parameters_.GetHashCode();
      if (correlationData_ != null) hash ^= CorrelationData.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      // Produces JSON-style text for logging and debugging, not the binary wire form.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields are written in ascending field-number order, each after its one-byte tag. Empty
      // strings, a zero id and null submessages are omitted, so a fresh CallRequest writes nothing
      // but any unknown fields.
      if (SessionId.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(SessionId);
      }
      if (executingObject_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(ExecutingObject);
      }
      if (MethodName.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(MethodName);
      }
      if (ExchangeId != 0) {
        output.WriteRawTag(48);
        output.WriteUInt32(ExchangeId);
      }
      // Writes one tag-82 entry per parameter; an empty list writes nothing.
      parameters_.WriteTo(output, _repeated_parameters_codec);
      if (correlationData_ != null) {
        output.WriteRawTag(122);
        output.WriteMessage(CorrelationData);
      }
      // Unrecognised fields are written back after the known ones.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      // Must count exactly the bytes WriteTo emits, skipping the same defaults; each present field
      // costs 1 tag byte plus its encoded size. A SessionId of "abc" adds 1 + 1 + 3 = 5: the tag,
      // the length prefix and three UTF-8 bytes.
      if (SessionId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SessionId);
      }
      if (executingObject_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ExecutingObject);
      }
      if (MethodName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(MethodName);
      }
      if (ExchangeId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ExchangeId);
      }
      // The codec counts its own tag byte and length prefix for every element, so no extra 1 is
      // added here.
      size += parameters_.CalculateSize(_repeated_parameters_codec);
      if (correlationData_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(CorrelationData);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(CallRequest other) {
      // A null source merges nothing.
      if (other == null) {
        return;
      }
      // Strings and the id are copied only when the source holds a non-default value, so merging
      // cannot reset a field to empty or zero. Submessages are merged field by field into an
      // existing or newly created target rather than replaced.
      if (other.SessionId.Length != 0) {
        SessionId = other.SessionId;
      }
      if (other.executingObject_ != null) {
        if (executingObject_ == null) {
          ExecutingObject = new global::Raldano.Rpc.Grpc.ObjectReference();
        }
        ExecutingObject.MergeFrom(other.ExecutingObject);
      }
      if (other.MethodName.Length != 0) {
        MethodName = other.MethodName;
      }
      if (other.ExchangeId != 0) {
        ExchangeId = other.ExchangeId;
      }
      // Parameters are appended, not replaced: merging a request with 2 parameters into one with 3
      // leaves 5.
      parameters_.Add(other.parameters_);
      if (other.correlationData_ != null) {
        if (correlationData_ == null) {
          CorrelationData = new global::Raldano.Rpc.Grpc.CorrelationData();
        }
        CorrelationData.MergeFrom(other.CorrelationData);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads tag by tag until ReadTag returns 0 at the end of the input; fields may arrive in any
      // order, and a repeated string or id tag overwrites the earlier value.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag not matched below, including a known field number sent with a different wire
            // type, is stored as unknown rather than rejected.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            SessionId = input.ReadString();
            break;
          }
          case 18: {
            // A second occurrence of tag 18 merges into the message already read instead of
            // replacing it.
            if (executingObject_ == null) {
              ExecutingObject = new global::Raldano.Rpc.Grpc.ObjectReference();
            }
            input.ReadMessage(ExecutingObject);
            break;
          }
          case 26: {
            MethodName = input.ReadString();
            break;
          }
          case 48: {
            ExchangeId = input.ReadUInt32();
            break;
          }
          case 82: {
            // Each tag-82 occurrence adds one GenericValue to the end of the list.
            parameters_.AddEntriesFrom(input, _repeated_parameters_codec);
            break;
          }
          case 122: {
            if (correlationData_ == null) {
              CorrelationData = new global::Raldano.Rpc.Grpc.CorrelationData();
            }
            input.ReadMessage(CorrelationData);
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed partial class CallResponse : pb::IMessage<CallResponse> {
    private static readonly pb::MessageParser<CallResponse> _parser = new pb::MessageParser<CallResponse>(() => new CallResponse());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<CallResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Position 7 in the reflection descriptor's list of message types.
      get { return global::Raldano.Rpc.Grpc.RaldanoRpcGrpcReflection.Descriptor.MessageTypes[7]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public CallResponse() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public CallResponse(CallResponse other) : this() {
      // Clones each submessage when present and keeps null as null, so presence survives the copy.
      ReturnValue = other.returnValue_ != null ? other.ReturnValue.Clone() : null;
      ErrorData = other.errorData_ != null ? other.ErrorData.Clone() : null;
      exchangeId_ = other.exchangeId_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public CallResponse Clone() {
      return new CallResponse(this);
    }

    /// <summary>
    /// Field 1, tag 10; null means absent. Nothing in this class keeps ReturnValue and ErrorData
    /// exclusive, so both may be set or both null.
    /// </summary>
    public const int ReturnValueFieldNumber = 1;
    private global::Raldano.Rpc.Grpc.GenericValue returnValue_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::Raldano.Rpc.Grpc.GenericValue ReturnValue {
      get { return returnValue_; }
      set {
        returnValue_ = value;
      }
    }

    /// <summary>
    /// Field 4, tag 34 = (4 &lt;&lt; 3) | 2, length-delimited.
    /// </summary>
    public const int ErrorDataFieldNumber = 4;
    private global::Raldano.Rpc.Grpc.ErrorData errorData_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::Raldano.Rpc.Grpc.ErrorData ErrorData {
      get { return errorData_; }
      set {
        errorData_ = value;
      }
    }

    /// <summary>
    /// Field 6 with tag 48, the same number and tag as CallRequest.ExchangeId.
    /// </summary>
    public const int ExchangeIdFieldNumber = 6;
    private uint exchangeId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public uint ExchangeId {
      get { return exchangeId_; }
      set {
        exchangeId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as CallResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(CallResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Submessages compare through their own Equals, with two nulls counted as equal.
      if (!object.Equals(ReturnValue, other.ReturnValue)) return false;
      if (!object.Equals(ErrorData, other.ErrorData)) return false;
      if (ExchangeId != other.ExchangeId) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      if (returnValue_ != null) hash ^= ReturnValue.GetHashCode();
      if (errorData_ != null) hash ^= ErrorData.GetHashCode();
      if (ExchangeId != 0) hash ^= ExchangeId.GetHashCode();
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
      // Writes only present or non-zero fields, in order 1, 4, 6; an empty response serialises to
      // zero bytes plus any unknown fields.
      if (returnValue_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(ReturnValue);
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
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      // Matches WriteTo: a present ReturnValue whose encoding is 3 bytes adds 1 tag byte + 1
      // length byte + 3 = 5.
      if (returnValue_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ReturnValue);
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
    public void MergeFrom(CallResponse other) {
      // A null source merges nothing; submessages merge recursively, and ExchangeId is taken only
      // when the source's value is non-zero.
      if (other == null) {
        return;
      }
      if (other.returnValue_ != null) {
        if (returnValue_ == null) {
          ReturnValue = new global::Raldano.Rpc.Grpc.GenericValue();
        }
        ReturnValue.MergeFrom(other.ReturnValue);
      }
      if (other.errorData_ != null) {
        if (errorData_ == null) {
          ErrorData = new global::Raldano.Rpc.Grpc.ErrorData();
        }
        ErrorData.MergeFrom(other.ErrorData);
      }
      if (other.ExchangeId != 0) {
        ExchangeId = other.ExchangeId;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Tags 10, 34 and 48 fill the three fields, a repeated submessage tag merges into the one
      // already read, and anything else goes to _unknownFields.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            if (returnValue_ == null) {
              ReturnValue = new global::Raldano.Rpc.Grpc.GenericValue();
            }
            input.ReadMessage(ReturnValue);
            break;
          }
          case 34: {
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

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed partial class CorrelationData : pb::IMessage<CorrelationData> {
    private static readonly pb::MessageParser<CorrelationData> _parser = new pb::MessageParser<CorrelationData>(() => new CorrelationData());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<CorrelationData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Position 8 in the reflection descriptor's list of message types.
      get { return global::Raldano.Rpc.Grpc.RaldanoRpcGrpcReflection.Descriptor.MessageTypes[8]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public CorrelationData() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public CorrelationData(CorrelationData other) : this() {
      // All four fields are immutable strings or a uint, so a plain field copy is enough; only the
      // unknown fields are cloned.
      traceId_ = other.traceId_;
      transactionId_ = other.transactionId_;
      callstackDepth_ = other.callstackDepth_;
      callstackParentId_ = other.callstackParentId_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public CorrelationData Clone() {
      return new CorrelationData(this);
    }

    /// <summary>
    /// Field 1, tag 10; empty by default, and the setter rejects null.
    /// </summary>
    public const int TraceIdFieldNumber = 1;
    private string traceId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string TraceId {
      get { return traceId_; }
      set {
        traceId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// Field 2, tag 18 = (2 &lt;&lt; 3) | 2.
    /// </summary>
    public const int TransactionIdFieldNumber = 2;
    private string transactionId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string TransactionId {
      get { return transactionId_; }
      set {
        transactionId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// Field 3, tag 24 = (3 &lt;&lt; 3) | 0, a varint; 0 is the default and is not written.
    /// </summary>
    public const int CallstackDepthFieldNumber = 3;
    private uint callstackDepth_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public uint CallstackDepth {
      get { return callstackDepth_; }
      set {
        callstackDepth_ = value;
      }
    }

    /// <summary>
    /// Field 5, tag 42 = (5 &lt;&lt; 3) | 2.
    /// </summary>
    public const int CallstackParentIdFieldNumber = 5;
    private string callstackParentId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string CallstackParentId {
      get { return callstackParentId_; }
      set {
        callstackParentId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as CorrelationData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(CorrelationData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // All four fields and the unknown fields must match; strings compare by value.
      if (TraceId != other.TraceId) return false;
      if (TransactionId != other.TransactionId) return false;
      if (CallstackDepth != other.CallstackDepth) return false;
      if (CallstackParentId != other.CallstackParentId) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      if (TraceId.Length != 0) hash ^= TraceId.GetHashCode();
      if (TransactionId.Length != 0) hash ^= TransactionId.GetHashCode();
      if (CallstackDepth != 0) hash ^= CallstackDepth.GetHashCode();
      if (CallstackParentId.Length != 0) hash ^= CallstackParentId.GetHashCode();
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
      // Writes the four fields in ascending field-number order, skipping empty strings and a zero
      // depth.
      if (TraceId.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(TraceId);
      }
      if (TransactionId.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(TransactionId);
      }
      if (CallstackDepth != 0) {
        output.WriteRawTag(24);
        output.WriteUInt32(CallstackDepth);
      }
      if (CallstackParentId.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(CallstackParentId);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      // Mirrors WriteTo; a CallstackDepth of 300 needs a 2-byte varint, so it adds 1 + 2 = 3
      // bytes.
      if (TraceId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TraceId);
      }
      if (TransactionId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TransactionId);
      }
      if (CallstackDepth != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(CallstackDepth);
      }
      if (CallstackParentId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CallstackParentId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(CorrelationData other) {
      if (other == null) {
        return;
      }
      // Only non-empty strings and a non-zero depth overwrite this instance, so merging an empty
      // CorrelationData changes nothing.
      if (other.TraceId.Length != 0) {
        TraceId = other.TraceId;
      }
      if (other.TransactionId.Length != 0) {
        TransactionId = other.TransactionId;
      }
      if (other.CallstackDepth != 0) {
        CallstackDepth = other.CallstackDepth;
      }
      if (other.CallstackParentId.Length != 0) {
        CallstackParentId = other.CallstackParentId;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads until ReadTag returns 0; tags 10, 18, 24 and 42 set the fields, a later occurrence
      // overwrites an earlier one, and any other tag is kept in _unknownFields.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            TraceId = input.ReadString();
            break;
          }
          case 18: {
            TransactionId = input.ReadString();
            break;
          }
          case 24: {
            CallstackDepth = input.ReadUInt32();
            break;
          }
          case 42: {
            CallstackParentId = input.ReadString();
            break;
          }
        }
      }
    }

  }

}

#endregion
