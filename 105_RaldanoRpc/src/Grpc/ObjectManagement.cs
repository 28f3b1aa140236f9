/*
 * Defines two protobuf message classes on Google.Protobuf's IMessage contract. The request carries
 * an object type name to create, and the reply carries two optional submessages: a reference to
 * the created object and error data. Each class writes itself with WriteTo and sizes itself with
 * CalculateSize, and these two must agree byte for byte. Each fills itself from a CodedInputStream
 * with MergeFrom, and its static Parser supplies the empty instance to fill. Fields at their
 * defaults (empty string, null submessage) are not written. Input fields with no matching case are
 * kept as unknown fields, so a read-then-write round trip does not lose them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Raldano.Rpc.Grpc {

  /// <summary>
  /// Request with a single string field, number 1; the empty string is its unset value and is left
  /// off the wire.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class ObjectCreationRequest : pb::IMessage<ObjectCreationRequest> {
    /// <summary>
    /// Shared parser whose factory returns a new empty instance, which parsing then fills through
    /// MergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<ObjectCreationRequest> _parser = new pb::MessageParser<ObjectCreationRequest>(() => new ObjectCreationRequest());
    /// <summary>
    /// Holds input fields that MergeFrom has no case for; it stays null until the first such field,
    /// so every use checks it for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<ObjectCreationRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Finds this type by its position, 4, in the reflection descriptor's message list, so the
      // index is tied to the declaration order there.
      get { return global::Raldano.Rpc.Grpc.RaldanoRpcGrpcReflection.Descriptor.MessageTypes[4]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public ObjectCreationRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public ObjectCreationRequest(ObjectCreationRequest other) : this() {
      // Strings are immutable, so sharing the reference is enough; the unknown-field set is cloned
      // so the copy and the source do not share it.
      objectType_ = other.objectType_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public ObjectCreationRequest Clone() {
      return new ObjectCreationRequest(this);
    }

    /// <summary>Field number for the "objectType" field.</summary>
    public const int ObjectTypeFieldNumber = 1;
    private string objectType_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string ObjectType {
      get { return objectType_; }
      set {
        // Assigning null throws ArgumentNullException; use "" to mean unset.
        objectType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as ObjectCreationRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(ObjectCreationRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Ordinal string comparison; a never-set field and one set to "" compare equal because both
      // hold "".
      if (ObjectType != other.ObjectType) return false;
      return object.Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      // An empty type is skipped, so a default instance with no unknown fields hashes to 1.
      if (ObjectType.Length != 0) hash ^= ObjectType.GetHashCode();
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
      if (ObjectType.Length != 0) {
        // Tag 10 is field 1 with wire type 2 (length-delimited): (1 << 3) | 2 = 10.
        output.WriteRawTag(10);
        output.WriteString(ObjectType);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (ObjectType.Length != 0) {
        // One tag byte plus the length prefix and UTF-8 bytes; for "Cube" that is 1 + (1 + 4) = 6
        // bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ObjectType);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(ObjectCreationRequest other) {
      if (other == null) {
        return;
      }
      // Only a non-empty value overwrites, so merging a default message leaves the current type as
      // it is.
      if (other.ObjectType.Length != 0) {
        ObjectType = other.ObjectType;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at end of input, which ends the loop; if field 1 appears twice, the
      // later value replaces the earlier one.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag other than 10 is stored, not dropped, so WriteTo can emit it again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            ObjectType = input.ReadString();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Reply to a creation request; a null submessage means that field is absent. Field numbers 2 and
  /// 3 have no property here, so input carrying them ends up in the unknown fields.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class ObjectCreationResponse : pb::IMessage<ObjectCreationResponse> {
    private static readonly pb::MessageParser<ObjectCreationResponse> _parser = new pb::MessageParser<ObjectCreationResponse>(() => new ObjectCreationResponse());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<ObjectCreationResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Position 5 in the same descriptor list, one after the request type.
      get { return global::Raldano.Rpc.Grpc.RaldanoRpcGrpcReflection.Descriptor.MessageTypes[5]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public ObjectCreationResponse() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public ObjectCreationResponse(ObjectCreationResponse other) : this() {
      // Submessages are deep-copied with Clone so changes to the copy do not reach the source; a
      // null field stays null.
      CreatedObject = other.createdObject_ != null ? other.CreatedObject.Clone() : null;
      ErrorData = other.errorData_ != null ? other.ErrorData.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public ObjectCreationResponse Clone() {
      return new ObjectCreationResponse(this);
    }

    /// <summary>Field number for the "createdObject" field.</summary>
    public const int CreatedObjectFieldNumber = 1;
    private global::Raldano.Rpc.Grpc.ObjectReference createdObject_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::Raldano.Rpc.Grpc.ObjectReference CreatedObject {
      get { return createdObject_; }
      set {
        createdObject_ = value;
      }
    }

    /// <summary>Field number for the "errorData" field.</summary>
    public const int ErrorDataFieldNumber = 4;
    /// <summary>
    /// Field number 4; its tag on the wire is (4 &lt;&lt; 3) | 2 = 34.
    /// </summary>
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
      return Equals(other as ObjectCreationResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(ObjectCreationResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two nulls as equal and one null as unequal; otherwise it uses the
      // submessage's own field-by-field Equals.
      if (!object.Equals(CreatedObject, other.CreatedObject)) return false;
      if (!object.Equals(ErrorData, other.ErrorData)) return false;
      return object.Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      if (createdObject_ != null) hash ^= CreatedObject.GetHashCode();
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
      if (createdObject_ != null) {
        output.WriteRawTag(10);
        // WriteMessage writes a length prefix and then the submessage bytes, which is why
        // CalculateSize uses ComputeMessageSize.
        output.WriteMessage(CreatedObject);
      }
      if (errorData_ != null) {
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
      if (createdObject_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(CreatedObject);
      }
      if (errorData_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ErrorData);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(ObjectCreationResponse other) {
      if (other == null) {
        return;
      }
      if (other.createdObject_ != null) {
        // A submessage present in the source is merged field by field into this one, with an empty
        // one created first if needed, rather than replacing it.
        if (createdObject_ == null) {
          createdObject_ = new global::Raldano.Rpc.Grpc.ObjectReference();
        }
        CreatedObject.MergeFrom(other.CreatedObject);
      }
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
          case 10: {
            // A repeated field 1 in the input merges into the reference already read instead of
            // discarding it, following protobuf's rule for embedded messages.
            if (createdObject_ == null) {
              createdObject_ = new global::Raldano.Rpc.Grpc.ObjectReference();
            }
            input.ReadMessage(createdObject_);
            break;
          }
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
