/*
 * Defines two protobuf messages: LamellaSite, which holds a name, X/Y stage positions, optional
 * Z/A positions, an optional milling angle, a status enum, an identifier string and an ARGB
 * colour; and SendLamellaSitesRequest, which pairs a client enum and a channel string with a list
 * of LamellaSite entries. Each class writes itself in InternalWriteTo, sizes itself in
 * CalculateSize and reads itself in InternalMergeFrom. The runtime reaches these through WriteTo,
 * MergeFrom(CodedInputStream) and the static Parser. Fields at their default are neither written
 * nor hashed. Tags the classes don't recognise are kept in _unknownFields, so they survive a
 * read-write round trip. The request encodes each site with LamellaSite's own codec, so a change
 * to a site's wire layout shows up inside every request.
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
///  ----------------------------------- Info about lamella sites ---------------------------------
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed partial class LamellaSite : pb::IMessage<LamellaSite>
    , pb::IBufferMessage
{
  /// <summary>
  /// Shared parser whose factory builds a fresh LamellaSite through the parameterless constructor
  /// for each parse, then merges the bytes into it.
  /// </summary>
  private static readonly pb::MessageParser<LamellaSite> _parser = new pb::MessageParser<LamellaSite>(() => new LamellaSite());
  /// <summary>
  /// Holds tags read from input that have no case in InternalMergeFrom; it stays null until such a
  /// tag appears and is written back after the known fields.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<LamellaSite> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Index 18 is this message's position in the MessagesReflection descriptor list, and it must
    // match the order in which the message types appear there.
    get { return global::Maps.Grpc.Common.MessagesReflection.Descriptor.MessageTypes[18]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public LamellaSite() {
    // Partial hook that runs on every construction, including inside the copy constructor and the
    // parser factory; when no other part supplies a body it compiles to nothing.
    OnConstruction();
  }

  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public LamellaSite(LamellaSite other) : this() {
    // Copies field by field; the strings are immutable and the nullable doubles are values, so the
    // copy can't be changed through the source.
    name_ = other.name_;
    stagePositionX_ = other.stagePositionX_;
    stagePositionY_ = other.stagePositionY_;
    stagePositionZ_ = other.stagePositionZ_;
    stagePositionA_ = other.stagePositionA_;
    lamellaStatus_ = other.lamellaStatus_;
    guid_ = other.guid_;
    millingAngle_ = other.millingAngle_;
    colorArgb_ = other.colorArgb_;
    // Unknown fields go through UnknownFieldSet.Clone as well, so the new message carries the same
    // unread tags.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public LamellaSite Clone() {
    // Every field of LamellaSite is a value or an immutable string, so editing the returned clone
    // leaves this instance untouched.
    return new LamellaSite(this);
  }

  /// <summary>Field number for the "name" field.</summary>
  public const int NameFieldNumber = 1;
  /// <summary>
  /// The proto3 default is the empty string; an empty name is never written or hashed, and it never
  /// replaces an existing name during a merge.
  /// </summary>
  private string name_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Name {
    get { return name_; }
    set {
      // A null value is refused here with an ArgumentNullException, which keeps the Length checks
      // in hashing, sizing and writing from failing; to clear the field, assign an empty string.
      name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "stagePositionX" field.</summary>
  public const int StagePositionXFieldNumber = 2;
  /// <summary>
  /// Plain double where 0 counts as unset: a site at exactly X = 0 sends nothing for this field and
  /// reads back as 0 either way.
  /// </summary>
  private double stagePositionX_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public double StagePositionX {
    get { return stagePositionX_; }
    set {
      stagePositionX_ = value;
    }
  }

  /// <summary>Field number for the "stagePositionY" field.</summary>
  public const int StagePositionYFieldNumber = 3;
  private double stagePositionY_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public double StagePositionY {
    get { return stagePositionY_; }
    set {
      stagePositionY_ = value;
    }
  }

  /// <summary>Field number for the "stagePositionZ" field.</summary>
  public const int StagePositionZFieldNumber = 4;
  /// <summary>
  /// Z is optional. A null value stays off the wire, while any set value, including 0, goes out as
  /// a nested wrapper message under tag 34 (field 4, wire type 2), so a reader can tell an absent Z
  /// from a zero Z.
  /// </summary>
  private static readonly pb::FieldCodec<double?> _single_stagePositionZ_codec = pb::FieldCodec.ForStructWrapper<double>(34);
  private double? stagePositionZ_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public double? StagePositionZ {
    get { return stagePositionZ_; }
    set {
      stagePositionZ_ = value;
    }
  }

  /// <summary>Field number for the "stagePositionA" field.</summary>
  public const int StagePositionAFieldNumber = 5;
  /// <summary>
  /// A uses the same wrapper scheme, under tag 42 (field 5, wire type 2).
  /// </summary>
  private static readonly pb::FieldCodec<double?> _single_stagePositionA_codec = pb::FieldCodec.ForStructWrapper<double>(42);
  private double? stagePositionA_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public double? StagePositionA {
    get { return stagePositionA_; }
    set {
      stagePositionA_ = value;
    }
  }

  /// <summary>Field number for the "lamellaStatus" field.</summary>
  public const int LamellaStatusFieldNumber = 6;
  /// <summary>
  /// None is the default status: it is skipped when writing, and merging a message whose status is
  /// None leaves the receiver's status as it was.
  /// </summary>
  private global::Maps.Grpc.Common.LamellaStatus lamellaStatus_ = global::Maps.Grpc.Common.LamellaStatus.None;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::Maps.Grpc.Common.LamellaStatus LamellaStatus {
    get { return lamellaStatus_; }
    set {
      lamellaStatus_ = value;
    }
  }

  /// <summary>Field number for the "guid" field.</summary>
  public const int GuidFieldNumber = 7;
  /// <summary>
  /// Identifier held as text; nothing here checks its format, and like Name it defaults to empty
  /// and refuses null.
  /// </summary>
  private string guid_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Guid {
    get { return guid_; }
    set {
      guid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "millingAngle" field.</summary>
  public const int MillingAngleFieldNumber = 8;
  /// <summary>
  /// Optional milling angle, wrapped like Z and A, under tag 66 (field 8, wire type 2).
  /// </summary>
  private static readonly pb::FieldCodec<double?> _single_millingAngle_codec = pb::FieldCodec.ForStructWrapper<double>(66);
  private double? millingAngle_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public double? MillingAngle {
    get { return millingAngle_; }
    set {
      millingAngle_ = value;
    }
  }

  /// <summary>Field number for the "colorArgb" field.</summary>
  public const int ColorArgbFieldNumber = 9;
  /// <summary>
  /// Colour packed into one int32 and written as a varint. A value with the top bit set, such as a
  /// colour whose alpha byte is 0xFF, is negative and costs 10 bytes plus the tag.
  /// </summary>
  private int colorArgb_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int ColorArgb {
    get { return colorArgb_; }
    set {
      colorArgb_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    // An object that isn't a LamellaSite becomes null through the as cast and therefore compares
    // unequal.
    return Equals(other as LamellaSite);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(LamellaSite other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Name != other.Name) return false;
    // Doubles are compared by bit pattern, so NaN equals a NaN with the same bits, while 0.0 and
    // -0.0 differ.
    if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(StagePositionX, other.StagePositionX)) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(StagePositionY, other.StagePositionY)) return false;
    // Nullable variant of the same comparer: two nulls match, but null and any value, including 0,
    // differ.
    if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(StagePositionZ, other.StagePositionZ)) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(StagePositionA, other.StagePositionA)) return false;
    if (LamellaStatus != other.LamellaStatus) return false;
    if (Guid != other.Guid) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(MillingAngle, other.MillingAngle)) return false;
    if (ColorArgb != other.ColorArgb) return false;
    // Unknown fields take part in the comparison, so two sites with the same known values but
    // different unread tags are unequal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Starts at 1 and XORs in only non-default fields, following the writer's skip rules; equal
    // messages therefore get equal hashes.
    int hash = 1;
    if (Name.Length != 0) hash ^= Name.GetHashCode();
    if (StagePositionX != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(StagePositionX);
    if (StagePositionY != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(StagePositionY);
    // Tests the backing field rather than comparing with 0, so a Z of 0 still counts as present
    // and changes the hash, unlike X and Y.
    if (stagePositionZ_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(StagePositionZ);
    if (stagePositionA_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(StagePositionA);
    if (LamellaStatus != global::Maps.Grpc.Common.LamellaStatus.None) hash ^= LamellaStatus.GetHashCode();
    if (Guid.Length != 0) hash ^= Guid.GetHashCode();
    if (millingAngle_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(MillingAngle);
    if (ColorArgb != 0) hash ^= ColorArgb.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    // Renders the message as JSON text, for logs and debugging.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // Hands the message to the runtime, which ends up in InternalWriteTo below.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Fields go out in field-number order. Tag 10 is field 1 with wire type 2 (length-delimited),
    // so the string follows as a length plus UTF-8 bytes.
    if (Name.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(Name);
    }
    if (StagePositionX != 0D) {
      // Tag 17 is field 2 with wire type 1, so the double takes a fixed 8 bytes.
      output.WriteRawTag(17);
      output.WriteDouble(StagePositionX);
    }
    if (StagePositionY != 0D) {
      output.WriteRawTag(25);
      output.WriteDouble(StagePositionY);
    }
    if (stagePositionZ_ != null) {
      // Reached only for a non-null Z; the codec writes tag 34, the wrapper's length and the inner
      // double.
      _single_stagePositionZ_codec.WriteTagAndValue(ref output, StagePositionZ);
    }
    if (stagePositionA_ != null) {
      _single_stagePositionA_codec.WriteTagAndValue(ref output, StagePositionA);
    }
    if (LamellaStatus != global::Maps.Grpc.Common.LamellaStatus.None) {
      // Tag 48 is field 6 with wire type 0; the enum goes out as its integer value in varint form.
      output.WriteRawTag(48);
      output.WriteEnum((int) LamellaStatus);
    }
    if (Guid.Length != 0) {
      output.WriteRawTag(58);
      output.WriteString(Guid);
    }
    if (millingAngle_ != null) {
      _single_millingAngle_codec.WriteTagAndValue(ref output, MillingAngle);
    }
    if (ColorArgb != 0) {
      // Tag 72 is field 9, written as a varint.
      output.WriteRawTag(72);
      output.WriteInt32(ColorArgb);
    }
    if (_unknownFields != null) {
      // Unknown fields are appended after the known ones.
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    // Must agree byte for byte with InternalWriteTo, because the runtime sizes buffers and length
    // prefixes from this value; change the two methods together.
    int size = 0;
    if (Name.Length != 0) {
      // Every field number here is below 16, so each tag fits in one byte, which is where the 1 +
      // comes from.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
    }
    if (StagePositionX != 0D) {
      // One tag byte plus a fixed 8-byte double, so a site with both X and Y set spends 18 bytes
      // on them.
      size += 1 + 8;
    }
    if (StagePositionY != 0D) {
      size += 1 + 8;
    }
    if (stagePositionZ_ != null) {
      // The codec's size covers the outer tag, the length byte and the inner tagged double; for a
      // nonzero Z that is 1 + 1 + 9 = 11 bytes.
      size += _single_stagePositionZ_codec.CalculateSizeWithTag(StagePositionZ);
    }
    if (stagePositionA_ != null) {
      size += _single_stagePositionA_codec.CalculateSizeWithTag(StagePositionA);
    }
    if (LamellaStatus != global::Maps.Grpc.Common.LamellaStatus.None) {
      // ComputeEnumSize returns the varint length of the status number.
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) LamellaStatus);
    }
    if (Guid.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Guid);
    }
    if (millingAngle_ != null) {
      size += _single_millingAngle_codec.CalculateSizeWithTag(MillingAngle);
    }
    if (ColorArgb != 0) {
      // ComputeInt32Size returns 10 for any negative colour, because the varint sign-extends it to
      // 64 bits.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(ColorArgb);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(LamellaSite other) {
    // Merging null does nothing.
    if (other == null) {
      return;
    }
    // Scalars follow proto3 merge rules: a value in other overwrites this one only when it is
    // non-default, so a merge can set fields but never clear them.
    if (other.Name.Length != 0) {
      Name = other.Name;
    }
    if (other.StagePositionX != 0D) {
      StagePositionX = other.StagePositionX;
    }
    if (other.StagePositionY != 0D) {
      StagePositionY = other.StagePositionY;
    }
    if (other.stagePositionZ_ != null) {
      // A present Z in other wins unless it is 0 while this message already has a value. Merging Z
      // = 0 into a site with Z = 5 keeps 5, but merging it into a site with no Z sets Z to 0.
      if (stagePositionZ_ == null || other.StagePositionZ != 0D) {
        StagePositionZ = other.StagePositionZ;
      }
    }
    if (other.stagePositionA_ != null) {
      if (stagePositionA_ == null || other.StagePositionA != 0D) {
        StagePositionA = other.StagePositionA;
      }
    }
    if (other.LamellaStatus != global::Maps.Grpc.Common.LamellaStatus.None) {
      LamellaStatus = other.LamellaStatus;
    }
    if (other.Guid.Length != 0) {
      Guid = other.Guid;
    }
    if (other.millingAngle_ != null) {
      if (millingAngle_ == null || other.MillingAngle != 0D) {
        MillingAngle = other.MillingAngle;
      }
    }
    if (other.ColorArgb != 0) {
      ColorArgb = other.ColorArgb;
    }
    // Unknown fields from both messages are combined.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Reads through the runtime into InternalMergeFrom; the fields are merged into this instance,
    // not reset first.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag yields 0 at the end of the message or input, which ends the loop. A scalar field
    // seen more than once overwrites the earlier value, so the last one wins.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Any tag without a case is kept in _unknownFields instead of failing, including a known
          // field number arriving with a different wire type.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          Name = input.ReadString();
          break;
        }
        case 17: {
          StagePositionX = input.ReadDouble();
          break;
        }
        case 25: {
          StagePositionY = input.ReadDouble();
          break;
        }
        case 34: {
          // Same rule as MergeFrom: a decoded 0 won't replace a Z that is already set, whether it
          // was set before parsing or by an earlier tag 34 in the same input.
          double? value = _single_stagePositionZ_codec.Read(ref input);
          if (stagePositionZ_ == null || value != 0D) {
            StagePositionZ = value;
          }
          break;
        }
        case 42: {
          double? value = _single_stagePositionA_codec.Read(ref input);
          if (stagePositionA_ == null || value != 0D) {
            StagePositionA = value;
          }
          break;
        }
        case 48: {
          // The number is cast without a range check, so a status this build doesn't know is kept
          // as its raw integer.
          LamellaStatus = (global::Maps.Grpc.Common.LamellaStatus) input.ReadEnum();
          break;
        }
        case 58: {
          Guid = input.ReadString();
          break;
        }
        case 66: {
          double? value = _single_millingAngle_codec.Read(ref input);
          if (millingAngle_ == null || value != 0D) {
            MillingAngle = value;
          }
          break;
        }
        case 72: {
          // Read as a signed int32, matching the writer.
          ColorArgb = input.ReadInt32();
          break;
        }
      }
    }
  }

}

[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed partial class SendLamellaSitesRequest : pb::IMessage<SendLamellaSitesRequest>
    , pb::IBufferMessage
{
  /// <summary>
  /// Parser for the request; each parse starts from a new instance.
  /// </summary>
  private static readonly pb::MessageParser<SendLamellaSitesRequest> _parser = new pb::MessageParser<SendLamellaSitesRequest>(() => new SendLamellaSitesRequest());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<SendLamellaSitesRequest> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Index 19, the entry after LamellaSite's 18 in the same descriptor list.
    get { return global::Maps.Grpc.Common.MessagesReflection.Descriptor.MessageTypes[19]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public SendLamellaSitesRequest() {
    OnConstruction();
  }

  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public SendLamellaSitesRequest(SendLamellaSitesRequest other) : this() {
    // The list is cloned rather than shared, so adding sites to or removing them from the copy's
    // LamellaSites leaves the source list alone.
    clientId_ = other.clientId_;
    channelId_ = other.channelId_;
    lamellaSites_ = other.lamellaSites_.Clone();
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public SendLamellaSitesRequest Clone() {
    return new SendLamellaSitesRequest(this);
  }

  /// <summary>Field number for the "clientId" field.</summary>
  public const int ClientIdFieldNumber = 1;
  /// <summary>
  /// Microscope is treated as this enum's default: it is never written or hashed and never merged
  /// over another value, so a request from Microscope carries no client tag at all.
  /// </summary>
  private global::Maps.Grpc.Common.ClientId clientId_ = global::Maps.Grpc.Common.ClientId.Microscope;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::Maps.Grpc.Common.ClientId ClientId {
    get { return clientId_; }
    set {
      clientId_ = value;
    }
  }

  /// <summary>Field number for the "channelId" field.</summary>
  public const int ChannelIdFieldNumber = 2;
  /// <summary>
  /// Channel name; an empty string means unset, and the setter refuses null.
  /// </summary>
  private string channelId_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string ChannelId {
    get { return channelId_; }
    set {
      channelId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "lamellaSites" field.</summary>
  public const int LamellaSitesFieldNumber = 3;
  /// <summary>
  /// Each site is written as its own entry under tag 26 (field 3, wire type 2) and parsed back with
  /// LamellaSite.Parser.
  /// </summary>
  private static readonly pb::FieldCodec<global::Maps.Grpc.Common.LamellaSite> _repeated_lamellaSites_codec
      = pb::FieldCodec.ForMessage(26, global::Maps.Grpc.Common.LamellaSite.Parser);
  /// <summary>
  /// Readonly and exposed without a setter, so the list is never null; callers add or remove sites
  /// on it in place.
  /// </summary>
  private readonly pbc::RepeatedField<global::Maps.Grpc.Common.LamellaSite> lamellaSites_ = new pbc::RepeatedField<global::Maps.Grpc.Common.LamellaSite>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::Maps.Grpc.Common.LamellaSite> LamellaSites {
    get { return lamellaSites_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as SendLamellaSitesRequest);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(SendLamellaSitesRequest other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (ClientId != other.ClientId) return false;
    if (ChannelId != other.ChannelId) return false;
    // Two lists match only if they have the same count and equal sites in the same order.
    if(!lamellaSites_.Equals(other.lamellaSites_)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    if (ClientId != global::Maps.Grpc.Common.ClientId.Microscope) hash ^= ClientId.GetHashCode();
    if (ChannelId.Length != 0) hash ^= ChannelId.GetHashCode();
    // The list's hash is always mixed in, even when the list is empty.
    hash ^= lamellaSites_.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Tag 8 is field 1, written as a varint.
    if (ClientId != global::Maps.Grpc.Common.ClientId.Microscope) {
      output.WriteRawTag(8);
      output.WriteEnum((int) ClientId);
    }
    if (ChannelId.Length != 0) {
      // Tag 18 is field 2, length-delimited.
      output.WriteRawTag(18);
      output.WriteString(ChannelId);
    }
    // Writes nothing for an empty list; otherwise it writes one tagged, length-prefixed
    // LamellaSite per element, in list order.
    lamellaSites_.WriteTo(ref output, _repeated_lamellaSites_codec);
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (ClientId != global::Maps.Grpc.Common.ClientId.Microscope) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ClientId);
    }
    if (ChannelId.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ChannelId);
    }
    // Adds the tag, the length prefix and the body size for every site, using each site's own
    // CalculateSize.
    size += lamellaSites_.CalculateSize(_repeated_lamellaSites_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(SendLamellaSitesRequest other) {
    if (other == null) {
      return;
    }
    if (other.ClientId != global::Maps.Grpc.Common.ClientId.Microscope) {
      ClientId = other.ClientId;
    }
    if (other.ChannelId.Length != 0) {
      ChannelId = other.ChannelId;
    }
    // Sites are appended, not replaced: merging a request with 2 sites into one with 3 leaves 5,
    // duplicates included.
    lamellaSites_.Add(other.lamellaSites_);
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          // Cast without a range check, as for LamellaStatus, so an unknown client number is kept
          // as is.
          ClientId = (global::Maps.Grpc.Common.ClientId) input.ReadEnum();
          break;
        }
        case 18: {
          ChannelId = input.ReadString();
          break;
        }
        case 26: {
          // Each tag 26 adds one parsed site, so sites spread across the input accumulate in the
          // order they arrive.
          lamellaSites_.AddEntriesFrom(ref input, _repeated_lamellaSites_codec);
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
