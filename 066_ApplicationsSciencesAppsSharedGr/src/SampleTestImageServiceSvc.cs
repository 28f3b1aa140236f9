/*
 * Defines the protobuf wire types for a sample-selection exchange: a reflection holder that
 * rebuilds one file descriptor from embedded bytes, an open enum of sample kinds, a result message
 * with no declared fields, and a five-field sample message. Each message class finds its
 * descriptor by index into the holder's descriptor, so the holder's static constructor runs before
 * any lookup, and the order of types it registers must match those indexes. Writing goes from
 * WriteTo into InternalWriteTo, and reading goes from MergeFrom into InternalMergeFrom; both skip
 * fields at their default value. Tags a message does not declare are kept in an unknown-field set
 * and written back out, so a parse-then-write round trip keeps them.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared {

  /// <summary>
  /// Holds the single file descriptor that every type below shares; it is built once, on first use
  /// of the class, and is not replaced afterwards.
  /// </summary>
  public static class SampletestimageservicesvcReflection {

    #region Descriptor
    /// <summary>
    /// Assigned only in the static constructor; read through Descriptor.
    /// </summary>
    private static pbr::FileDescriptor descriptor;
    /// <summary>
    /// Each message class's static Descriptor reads this and indexes its MessageTypes list.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }

    /// <summary>
    /// Runs once before the first access to Descriptor, so message descriptor lookups always see a
    /// fully built value.
    /// </summary>
    static SampletestimageservicesvcReflection() {
      // The serialized descriptor is stored as Base64 text split into string pieces, joined back
      // together and then decoded into raw bytes.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiZwcm90b3Mvc2FtcGxldGVzdGltYWdlc2VydmljZXN2Yy5wcm90bxIOYXRs",
            "YXNzZXJ2aWNldjEiJwolR2VuZXJhdGVkU2FtcGxlU2VsZWN0aW9uUmVzdWx0",
            "TWVzc2FnZSKpAQoWR2VuZXJhdGVkU2FtcGxlTWVzc2FnZRIOCgZzbG90SWQY",
            "ASABKAUSOwoKc2FtcGxlVHlwZRgCIAEoDjInLmF0bGFzc2VydmljZXYxLkdl",
            "bmVyYXRlZFNhbXBsZVR5cGVFbnVtEhYKDnNhbXBsZVJvdGF0aW9uGAMgASgB",
            "EhQKDHNhbXBsZVNoaWZ0WBgEIAEoARIUCgxzYW1wbGVTaGlmdFkYBSABKAEq",
            "XgoXR2VuZXJhdGVkU2FtcGxlVHlwZUVudW0SHwobR0VORVJBVEVEU0FNUExF",
            "VFlQRV9ERUZBVUxUEAASIgoeR0VORVJBVEVEU0FNUExFVFlQRV9RVUFOVElG",
            "T0lMEAEyjgEKGVNhbXBsZVRlc3RJbWFnZVNlcnZpY2VTdmMScQoQU2V0Q3Vy",
            "cmVudFNhbXBsZRImLmF0bGFzc2VydmljZXYxLkdlbmVyYXRlZFNhbXBsZU1l",
            "c3NhZ2UaNS5hdGxhc3NlcnZpY2V2MS5HZW5lcmF0ZWRTYW1wbGVTZWxlY3Rp",
            "b25SZXN1bHRNZXNzYWdlQjqqAjdBcHBsaWNhdGlvbnMuU2NpZW5jZXNBcHBz",
            "U2hhcmVkLkdyaWRBdGxhcy5TZXJ2aWNlU2hhcmVkYgZwcm90bzM="));
      // The empty array means this descriptor depends on no other files. The type info lists one
      // enum and then the two message classes in the order the descriptor declares them, which is
      // why the result message reads MessageTypes[0] and the sample message reads MessageTypes[1].
      // The string array binds field numbers 1 to 5 to their C# property names, and the result
      // message passes null because it has no fields.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.GeneratedSampleTypeEnum), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.GeneratedSampleSelectionResultMessage), global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.GeneratedSampleSelectionResultMessage.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.GeneratedSampleMessage), global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.GeneratedSampleMessage.Parser, new[]{ "SlotId", "SampleType", "SampleRotation", "SampleShiftX", "SampleShiftY" }, null, null, null, null)
          }));
    }
    #endregion

  }

  /// <summary>
  /// Proto3 enum of sample kinds. Zero is the default, so a SampleType of Default writes nothing,
  /// and a reader that finds no such field gets Default back.
  /// </summary>
  public enum GeneratedSampleTypeEnum {
    [pbr::OriginalName("GENERATEDSAMPLETYPE_DEFAULT")] Default = 0,
    [pbr::OriginalName("GENERATEDSAMPLETYPE_QUANTIFOIL")] Quantifoil = 1,
  }
  #region Messages
  /// <summary>
  /// Message with no declared fields. Its whole state is whatever unknown fields it brought in from
  /// the wire, so two instances compare equal when those match, and a fresh instance serializes to
  /// zero bytes.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed class GeneratedSampleSelectionResultMessage : pb::IMessage<GeneratedSampleSelectionResultMessage>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser that creates an empty instance for each parse and fills it through MergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<GeneratedSampleSelectionResultMessage> _parser = new pb::MessageParser<GeneratedSampleSelectionResultMessage>(() => new GeneratedSampleSelectionResultMessage());
    /// <summary>
    /// Holds wire fields whose tags this class does not declare; stays null until one is read or
    /// merged in.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<GeneratedSampleSelectionResultMessage> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 matches the first message type registered by the reflection holder's static
      // constructor.
      get { return global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.SampletestimageservicesvcReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GeneratedSampleSelectionResultMessage() {
    }

    /// <summary>
    /// Copy constructor behind Clone. With no declared fields, only the unknown-field set is
    /// copied, and it is cloned so the copy does not share it with the source.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GeneratedSampleSelectionResultMessage(GeneratedSampleSelectionResultMessage other) : this() {
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GeneratedSampleSelectionResultMessage Clone() {
      return new GeneratedSampleSelectionResultMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as GeneratedSampleSelectionResultMessage);
    }

    /// <summary>
    /// Null is never equal and the same reference always is; otherwise the result rests only on the
    /// unknown-field sets, where two null sets count as equal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(GeneratedSampleSelectionResultMessage other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Starts at 1 and mixes in the unknown-field hash only when present, so every instance without
    /// unknown fields hashes to 1, which agrees with Equals.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    /// <summary>
    /// Renders the message as JSON text meant for logs and debugging.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Hands the stream to the library, which calls back into InternalWriteTo below.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    /// <summary>
    /// Only unknown fields exist to write, so a message that has none writes nothing.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// Byte count that InternalWriteTo will produce; zero unless unknown fields were kept.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Folds another message's unknown fields into this one; a null argument leaves this message
    /// unchanged.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(GeneratedSampleSelectionResultMessage other) {
      if (other == null) {
        return;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Hands the stream to the library, which calls back into InternalMergeFrom below.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 once the input, or the current length limit, is used up, and that ends
      // the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Every tag ends up here because the message declares none. The value is read and kept
            // rather than dropped, so a later write includes it.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
        }
      }
    }

  }

  /// <summary>
  /// Sample message with an integer slot, an enum kind and three doubles. All five are plain proto3
  /// scalars with no presence tracking, so a field holding 0, 0.0 or Default looks the same on the
  /// wire as one never set.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed class GeneratedSampleMessage : pb::IMessage<GeneratedSampleMessage>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser that creates an empty instance for each parse and fills it through MergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<GeneratedSampleMessage> _parser = new pb::MessageParser<GeneratedSampleMessage>(() => new GeneratedSampleMessage());
    /// <summary>
    /// Keeps wire fields with tags other than the five handled in InternalMergeFrom; null until one
    /// arrives.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<GeneratedSampleMessage> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 matches the second message type registered by the reflection holder.
      get { return global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.SampletestimageservicesvcReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GeneratedSampleMessage() {
    }

    /// <summary>
    /// Copy constructor behind Clone. Every declared field is a value type, so plain assignment
    /// gives an independent copy; the unknown-field set is cloned for the same reason.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GeneratedSampleMessage(GeneratedSampleMessage other) : this() {
      slotId_ = other.slotId_;
      sampleType_ = other.sampleType_;
      sampleRotation_ = other.sampleRotation_;
      sampleShiftX_ = other.sampleShiftX_;
      sampleShiftY_ = other.sampleShiftY_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GeneratedSampleMessage Clone() {
      return new GeneratedSampleMessage(this);
    }

    /// <summary>Field number for the "slotId" field.</summary>
    public const int SlotIdFieldNumber = 1;
    /// <summary>
    /// Field 1, encoded as a varint int32.
    /// </summary>
    private int slotId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int SlotId {
      get { return slotId_; }
      set {
        slotId_ = value;
      }
    }

    /// <summary>Field number for the "sampleType" field.</summary>
    public const int SampleTypeFieldNumber = 2;
    /// <summary>
    /// Field 2; starts at Default, the enum's zero value, which is never written.
    /// </summary>
    private global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.GeneratedSampleTypeEnum sampleType_ = global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.GeneratedSampleTypeEnum.Default;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.GeneratedSampleTypeEnum SampleType {
      get { return sampleType_; }
      set {
        sampleType_ = value;
      }
    }

    /// <summary>Field number for the "sampleRotation" field.</summary>
    public const int SampleRotationFieldNumber = 3;
    /// <summary>
    /// Field 3, encoded as a fixed 8-byte double.
    /// </summary>
    private double sampleRotation_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public double SampleRotation {
      get { return sampleRotation_; }
      set {
        sampleRotation_ = value;
      }
    }

    /// <summary>Field number for the "sampleShiftX" field.</summary>
    public const int SampleShiftXFieldNumber = 4;
    /// <summary>
    /// Field 4, encoded the same way as field 3.
    /// </summary>
    private double sampleShiftX_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public double SampleShiftX {
      get { return sampleShiftX_; }
      set {
        sampleShiftX_ = value;
      }
    }

    /// <summary>Field number for the "sampleShiftY" field.</summary>
    public const int SampleShiftYFieldNumber = 5;
    /// <summary>
    /// Field 5, encoded the same way as field 3.
    /// </summary>
    private double sampleShiftY_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public double SampleShiftY {
      get { return sampleShiftY_; }
      set {
        sampleShiftY_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as GeneratedSampleMessage);
    }

    /// <summary>
    /// Compares fields in field-number order and stops at the first difference. The doubles go
    /// through a bitwise comparer, so two NaN values with the same bits count as equal, which plain
    /// == would not, and Equals stays reflexive.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(GeneratedSampleMessage other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (SlotId != other.SlotId) return false;
      if (SampleType != other.SampleType) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(SampleRotation, other.SampleRotation)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(SampleShiftX, other.SampleShiftX)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(SampleShiftY, other.SampleShiftY)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Starts at 1 and XORs in the hash of each field that is not at its default, using the same
    /// tests InternalWriteTo uses. Equal contributions cancel: with SampleShiftX and SampleShiftY
    /// both 1.5 and nothing else set, their hashes cancel and the result is 1, the same as an empty
    /// message. This is allowed, because only equal messages are required to share a hash.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (SlotId != 0) hash ^= SlotId.GetHashCode();
      if (SampleType != global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.GeneratedSampleTypeEnum.Default) hash ^= SampleType.GetHashCode();
      if (SampleRotation != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(SampleRotation);
      if (SampleShiftX != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(SampleShiftX);
      if (SampleShiftY != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(SampleShiftY);
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    /// <summary>
    /// Writes the declared fields in field-number order, skipping any at its default, then appends
    /// the unknown fields. Each raw tag is the field number shifted left by three and ORed with the
    /// wire type.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (SlotId != 0) {
        // 8 = 1 << 3 | 0: field 1, varint.
        output.WriteRawTag(8);
        output.WriteInt32(SlotId);
      }
      if (SampleType != global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.GeneratedSampleTypeEnum.Default) {
        // 16 = 2 << 3 | 0: field 2, varint. The enum is written as its int value, so a number
        // outside the declared members is still written as it stands.
        output.WriteRawTag(16);
        output.WriteEnum((int) SampleType);
      }
      if (SampleRotation != 0D) {
        // 25 = 3 << 3 | 1: field 3, fixed 64-bit.
        output.WriteRawTag(25);
        output.WriteDouble(SampleRotation);
      }
      if (SampleShiftX != 0D) {
        // 33 = 4 << 3 | 1: field 4, fixed 64-bit.
        output.WriteRawTag(33);
        output.WriteDouble(SampleShiftX);
      }
      if (SampleShiftY != 0D) {
        // 41 = 5 << 3 | 1: field 5, fixed 64-bit.
        output.WriteRawTag(41);
        output.WriteDouble(SampleShiftY);
      }
      // Unknown fields go last, after all declared fields.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// Must agree byte for byte with InternalWriteTo. Every tag here is below 128 and fits in one
    /// varint byte, which accounts for the leading 1 in each term.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (SlotId != 0) {
        // Adds the varint length of the value. SlotId 300 takes 2 bytes, giving 3 in all. A
        // negative int32 is sign-extended to 10 bytes, so SlotId -1 gives 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(SlotId);
      }
      if (SampleType != global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.GeneratedSampleTypeEnum.Default) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) SampleType);
      }
      if (SampleRotation != 0D) {
        // A double is always 8 bytes on the wire, whatever its value.
        size += 1 + 8;
      }
      if (SampleShiftX != 0D) {
        size += 1 + 8;
      }
      if (SampleShiftY != 0D) {
        size += 1 + 8;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Copies each field of other that is not at its default, so a merge can set values but never
    /// reset one to 0 or Default. For example, merging a SlotId of 0 into a SlotId of 4 leaves 4. A
    /// null argument changes nothing.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(GeneratedSampleMessage other) {
      if (other == null) {
        return;
      }
      if (other.SlotId != 0) {
        SlotId = other.SlotId;
      }
      if (other.SampleType != global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.GeneratedSampleTypeEnum.Default) {
        SampleType = other.SampleType;
      }
      if (other.SampleRotation != 0D) {
        SampleRotation = other.SampleRotation;
      }
      if (other.SampleShiftX != 0D) {
        SampleShiftX = other.SampleShiftX;
      }
      if (other.SampleShiftY != 0D) {
        SampleShiftY = other.SampleShiftY;
      }
      // Unknown fields from both messages are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    /// <summary>
    /// Reads tags until the input ends; each case tag matches one written by InternalWriteTo. A
    /// field that appears twice is simply overwritten, so the last value read wins.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          // Any tag not listed is kept as an unknown field. This includes a known field number
          // sent with a different wire type, because the switch matches the whole tag.
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            SlotId = input.ReadInt32();
            break;
          }
          case 16: {
            // The int is cast without checking it against the declared members, so a value such as
            // 7 is kept and later written back unchanged.
            SampleType = (global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.GeneratedSampleTypeEnum) input.ReadEnum();
            break;
          }
          case 25: {
            SampleRotation = input.ReadDouble();
            break;
          }
          case 33: {
            SampleShiftX = input.ReadDouble();
            break;
          }
          case 41: {
            SampleShiftY = input.ReadDouble();
            break;
          }
        }
      }
    }

  }

  #endregion

}
