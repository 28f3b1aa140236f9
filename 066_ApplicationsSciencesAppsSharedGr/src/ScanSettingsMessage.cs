/*
 * Protobuf message for scan settings: six int32 fields for resolution and scan area, four optional
 * int32 fields for a reduced area, and two doubles. The plain fields follow proto3 rules and are
 * left off the wire when zero. The four reduced-area fields are nullable and travel as wrapper
 * values through their own codecs, so a present 0 can be told apart from absence. The descriptor
 * comes from index 13 of MicroscopesettingsmessageReflection. Equality, hashing, sizing, writing
 * and merging all test plain fields against zero and reduced-area fields against null.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared {
#region Messages
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed class ScanSettingsMessage : pb::IMessage<ScanSettingsMessage>
    , pb::IBufferMessage
{
    /// <summary>
    /// Shared parser that creates an empty instance for each parse and fills it through MergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<ScanSettingsMessage> _parser = new pb::MessageParser<ScanSettingsMessage>(() => new ScanSettingsMessage());
    /// <summary>
    /// Keeps wire fields with tags other than the twelve handled in InternalMergeFrom; null until
    /// one arrives.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<ScanSettingsMessage> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 13 must be this message's position among the message types in
      // MicroscopesettingsmessageReflection's descriptor; any other index would return a different
      // type's descriptor.
      get { return global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.MicroscopesettingsmessageReflection.Descriptor.MessageTypes[13]; }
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
    public ScanSettingsMessage() {
    }

    /// <summary>
    /// Copy constructor behind Clone. The nullable reduced-area fields are copied through their
    /// properties, which are plain assignments, so each copy holds its own values; unknown fields
    /// are cloned.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ScanSettingsMessage(ScanSettingsMessage other) : this() {
      resolutionWidth_ = other.resolutionWidth_;
      resolutionHeight_ = other.resolutionHeight_;
      scanAreaX_ = other.scanAreaX_;
      scanAreaY_ = other.scanAreaY_;
      scanAreaWidth_ = other.scanAreaWidth_;
      scanAreaHeight_ = other.scanAreaHeight_;
      ReducedAreaX = other.ReducedAreaX;
      ReducedAreaY = other.ReducedAreaY;
      ReducedAreaWidth = other.ReducedAreaWidth;
      ReducedAreaHeight = other.ReducedAreaHeight;
      dwellTime_ = other.dwellTime_;
      scanRotation_ = other.scanRotation_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ScanSettingsMessage Clone() {
      return new ScanSettingsMessage(this);
    }

    /// <summary>Field number for the "resolutionWidth" field.</summary>
    public const int ResolutionWidthFieldNumber = 1;
    /// <summary>
    /// Field 1, varint int32; not written when 0.
    /// </summary>
    private int resolutionWidth_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int ResolutionWidth {
      get { return resolutionWidth_; }
      set {
        resolutionWidth_ = value;
      }
    }

    /// <summary>Field number for the "resolutionHeight" field.</summary>
    public const int ResolutionHeightFieldNumber = 2;
    /// <summary>
    /// Field 2, varint int32; not written when 0.
    /// </summary>
    private int resolutionHeight_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int ResolutionHeight {
      get { return resolutionHeight_; }
      set {
        resolutionHeight_ = value;
      }
    }

    /// <summary>Field number for the "scanAreaX" field.</summary>
    public const int ScanAreaXFieldNumber = 3;
    /// <summary>
    /// Field 3, varint int32; not written when 0. A negative value costs 10 bytes on the wire.
    /// </summary>
    private int scanAreaX_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int ScanAreaX {
      get { return scanAreaX_; }
      set {
        scanAreaX_ = value;
      }
    }

    /// <summary>Field number for the "scanAreaY" field.</summary>
    public const int ScanAreaYFieldNumber = 4;
    private int scanAreaY_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int ScanAreaY {
      get { return scanAreaY_; }
      set {
        scanAreaY_ = value;
      }
    }

    /// <summary>Field number for the "scanAreaWidth" field.</summary>
    public const int ScanAreaWidthFieldNumber = 5;
    private int scanAreaWidth_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int ScanAreaWidth {
      get { return scanAreaWidth_; }
      set {
        scanAreaWidth_ = value;
      }
    }

    /// <summary>Field number for the "scanAreaHeight" field.</summary>
    public const int ScanAreaHeightFieldNumber = 6;
    private int scanAreaHeight_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int ScanAreaHeight {
      get { return scanAreaHeight_; }
      set {
        scanAreaHeight_ = value;
      }
    }

    /// <summary>Field number for the "reducedAreaX" field.</summary>
    public const int ReducedAreaXFieldNumber = 7;
    /// <summary>
    /// Codec for field 7 as a wrapped int32. Its tag 58 = 7 &lt;&lt; 3 | 2 uses the
    /// length-delimited wire type, because the value travels inside a small nested message rather
    /// than as a bare varint.
    /// </summary>
    private static readonly pb::FieldCodec<int?> _single_reducedAreaX_codec = pb::FieldCodec.ForStructWrapper<int>(58);
    /// <summary>
    /// Null means absent. Unlike the plain int fields, a value of 0 here counts as present and is
    /// still written.
    /// </summary>
    private int? reducedAreaX_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int? ReducedAreaX {
      get { return reducedAreaX_; }
      set {
        reducedAreaX_ = value;
      }
    }

    /// <summary>Field number for the "reducedAreaY" field.</summary>
    public const int ReducedAreaYFieldNumber = 8;
    /// <summary>
    /// Wrapper codec for field 8; tag 66 = 8 &lt;&lt; 3 | 2.
    /// </summary>
    private static readonly pb::FieldCodec<int?> _single_reducedAreaY_codec = pb::FieldCodec.ForStructWrapper<int>(66);
    private int? reducedAreaY_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int? ReducedAreaY {
      get { return reducedAreaY_; }
      set {
        reducedAreaY_ = value;
      }
    }

    /// <summary>Field number for the "reducedAreaWidth" field.</summary>
    public const int ReducedAreaWidthFieldNumber = 9;
    /// <summary>
    /// Wrapper codec for field 9; tag 74 = 9 &lt;&lt; 3 | 2.
    /// </summary>
    private static readonly pb::FieldCodec<int?> _single_reducedAreaWidth_codec = pb::FieldCodec.ForStructWrapper<int>(74);
    private int? reducedAreaWidth_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int? ReducedAreaWidth {
      get { return reducedAreaWidth_; }
      set {
        reducedAreaWidth_ = value;
      }
    }

    /// <summary>Field number for the "reducedAreaHeight" field.</summary>
    public const int ReducedAreaHeightFieldNumber = 10;
    /// <summary>
    /// Wrapper codec for field 10; tag 82 = 10 &lt;&lt; 3 | 2.
    /// </summary>
    private static readonly pb::FieldCodec<int?> _single_reducedAreaHeight_codec = pb::FieldCodec.ForStructWrapper<int>(82);
    private int? reducedAreaHeight_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int? ReducedAreaHeight {
      get { return reducedAreaHeight_; }
      set {
        reducedAreaHeight_ = value;
      }
    }

    /// <summary>Field number for the "dwellTime" field.</summary>
    public const int DwellTimeFieldNumber = 11;
    /// <summary>
    /// Field 11, a fixed 8-byte double; not written when 0.
    /// </summary>
    private double dwellTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public double DwellTime {
      get { return dwellTime_; }
      set {
        dwellTime_ = value;
      }
    }

    /// <summary>Field number for the "scanRotation" field.</summary>
    public const int ScanRotationFieldNumber = 12;
    /// <summary>
    /// Field 12, a fixed 8-byte double; not written when 0.
    /// </summary>
    private double scanRotation_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public double ScanRotation {
      get { return scanRotation_; }
      set {
        scanRotation_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as ScanSettingsMessage);
    }

    /// <summary>
    /// The nullable comparisons treat null and 0 as different, so a ReducedAreaX of null and one of
    /// 0 make two messages unequal; this matches the wire, where only the 0 is written. The doubles
    /// use the bitwise comparer, so NaN values with the same bits compare equal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(ScanSettingsMessage other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ResolutionWidth != other.ResolutionWidth) return false;
      if (ResolutionHeight != other.ResolutionHeight) return false;
      if (ScanAreaX != other.ScanAreaX) return false;
      if (ScanAreaY != other.ScanAreaY) return false;
      if (ScanAreaWidth != other.ScanAreaWidth) return false;
      if (ScanAreaHeight != other.ScanAreaHeight) return false;
      if (ReducedAreaX != other.ReducedAreaX) return false;
      if (ReducedAreaY != other.ReducedAreaY) return false;
      if (ReducedAreaWidth != other.ReducedAreaWidth) return false;
      if (ReducedAreaHeight != other.ReducedAreaHeight) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(DwellTime, other.DwellTime)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(ScanRotation, other.ScanRotation)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// XORs in each plain field when non-zero and each reduced-area field when non-null, which are
    /// the same presence tests InternalWriteTo uses. A reduced-area field holding 0 contributes the
    /// int hash of 0, which is 0, so it leaves the hash unchanged even though Equals tells it apart
    /// from null.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (ResolutionWidth != 0) hash ^= ResolutionWidth.GetHashCode();
      if (ResolutionHeight != 0) hash ^= ResolutionHeight.GetHashCode();
      if (ScanAreaX != 0) hash ^= ScanAreaX.GetHashCode();
      if (ScanAreaY != 0) hash ^= ScanAreaY.GetHashCode();
      if (ScanAreaWidth != 0) hash ^= ScanAreaWidth.GetHashCode();
      if (ScanAreaHeight != 0) hash ^= ScanAreaHeight.GetHashCode();
      if (reducedAreaX_ != null) hash ^= ReducedAreaX.GetHashCode();
      if (reducedAreaY_ != null) hash ^= ReducedAreaY.GetHashCode();
      if (reducedAreaWidth_ != null) hash ^= ReducedAreaWidth.GetHashCode();
      if (reducedAreaHeight_ != null) hash ^= ReducedAreaHeight.GetHashCode();
      if (DwellTime != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(DwellTime);
      if (ScanRotation != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(ScanRotation);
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
    /// Writes fields in number order. The plain ints use raw tags 8 to 48, which is field number
    /// times 8 with varint type 0. The four wrapper fields go through their codecs, then the
    /// doubles with tags 89 = 11 &lt;&lt; 3 | 1 and 97 = 12 &lt;&lt; 3 | 1, and the unknown fields
    /// come last.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (ResolutionWidth != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(ResolutionWidth);
      }
      if (ResolutionHeight != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(ResolutionHeight);
      }
      if (ScanAreaX != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(ScanAreaX);
      }
      if (ScanAreaY != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(ScanAreaY);
      }
      if (ScanAreaWidth != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(ScanAreaWidth);
      }
      if (ScanAreaHeight != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(ScanAreaHeight);
      }
      if (reducedAreaX_ != null) {
        // The codec writes tag 58, a length prefix and the inner value. This also runs for a value
        // of 0, since the test here is only for null.
        _single_reducedAreaX_codec.WriteTagAndValue(ref output, ReducedAreaX);
      }
      if (reducedAreaY_ != null) {
        _single_reducedAreaY_codec.WriteTagAndValue(ref output, ReducedAreaY);
      }
      if (reducedAreaWidth_ != null) {
        _single_reducedAreaWidth_codec.WriteTagAndValue(ref output, ReducedAreaWidth);
      }
      if (reducedAreaHeight_ != null) {
        _single_reducedAreaHeight_codec.WriteTagAndValue(ref output, ReducedAreaHeight);
      }
      if (DwellTime != 0D) {
        output.WriteRawTag(89);
        output.WriteDouble(DwellTime);
      }
      if (ScanRotation != 0D) {
        output.WriteRawTag(97);
        output.WriteDouble(ScanRotation);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// Mirrors InternalWriteTo term for term, so a buffer sized from it fits exactly. A plain field
    /// costs one tag byte plus its varint length: ResolutionWidth 1024 needs two varint bytes,
    /// giving 3. Each non-zero double costs 1 + 8.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (ResolutionWidth != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ResolutionWidth);
      }
      if (ResolutionHeight != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ResolutionHeight);
      }
      if (ScanAreaX != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ScanAreaX);
      }
      if (ScanAreaY != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ScanAreaY);
      }
      if (ScanAreaWidth != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ScanAreaWidth);
      }
      if (ScanAreaHeight != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ScanAreaHeight);
      }
      if (reducedAreaX_ != null) {
        // The codec's size covers the tag, the length prefix and the wrapped value together.
        size += _single_reducedAreaX_codec.CalculateSizeWithTag(ReducedAreaX);
      }
      if (reducedAreaY_ != null) {
        size += _single_reducedAreaY_codec.CalculateSizeWithTag(ReducedAreaY);
      }
      if (reducedAreaWidth_ != null) {
        size += _single_reducedAreaWidth_codec.CalculateSizeWithTag(ReducedAreaWidth);
      }
      if (reducedAreaHeight_ != null) {
        size += _single_reducedAreaHeight_codec.CalculateSizeWithTag(ReducedAreaHeight);
      }
      if (DwellTime != 0D) {
        size += 1 + 8;
      }
      if (ScanRotation != 0D) {
        size += 1 + 8;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Plain fields copy from other only when non-zero, so a merge never resets one to 0. A
    /// reduced-area field present in other is taken when this side is still null or the incoming
    /// value is non-zero. So a present 0 fills an empty field but does not replace an existing
    /// value: with this ReducedAreaX at 5 and other's at 0 the result stays 5; with this side null
    /// it becomes 0.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(ScanSettingsMessage other) {
      if (other == null) {
        return;
      }
      if (other.ResolutionWidth != 0) {
        ResolutionWidth = other.ResolutionWidth;
      }
      if (other.ResolutionHeight != 0) {
        ResolutionHeight = other.ResolutionHeight;
      }
      if (other.ScanAreaX != 0) {
        ScanAreaX = other.ScanAreaX;
      }
      if (other.ScanAreaY != 0) {
        ScanAreaY = other.ScanAreaY;
      }
      if (other.ScanAreaWidth != 0) {
        ScanAreaWidth = other.ScanAreaWidth;
      }
      if (other.ScanAreaHeight != 0) {
        ScanAreaHeight = other.ScanAreaHeight;
      }
      if (other.reducedAreaX_ != null) {
        if (reducedAreaX_ == null || other.ReducedAreaX != 0) {
          ReducedAreaX = other.ReducedAreaX;
        }
      }
      if (other.reducedAreaY_ != null) {
        if (reducedAreaY_ == null || other.ReducedAreaY != 0) {
          ReducedAreaY = other.ReducedAreaY;
        }
      }
      if (other.reducedAreaWidth_ != null) {
        if (reducedAreaWidth_ == null || other.ReducedAreaWidth != 0) {
          ReducedAreaWidth = other.ReducedAreaWidth;
        }
      }
      if (other.reducedAreaHeight_ != null) {
        if (reducedAreaHeight_ == null || other.ReducedAreaHeight != 0) {
          ReducedAreaHeight = other.ReducedAreaHeight;
        }
      }
      if (other.DwellTime != 0D) {
        DwellTime = other.DwellTime;
      }
      if (other.ScanRotation != 0D) {
        ScanRotation = other.ScanRotation;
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
    /// Reads tags until the input ends. Plain fields are overwritten on every occurrence, so the
    /// last value in the stream wins. Tags 8 to 48 match the varint tags written for fields 1 to 6.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed, including a known field number with an unexpected wire type, is
            // kept as an unknown field and written back later.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            ResolutionWidth = input.ReadInt32();
            break;
          }
          case 16: {
            ResolutionHeight = input.ReadInt32();
            break;
          }
          case 24: {
            ScanAreaX = input.ReadInt32();
            break;
          }
          case 32: {
            ScanAreaY = input.ReadInt32();
            break;
          }
          case 40: {
            ScanAreaWidth = input.ReadInt32();
            break;
          }
          case 48: {
            ScanAreaHeight = input.ReadInt32();
            break;
          }
          case 58: {
            // The codec reads a length-delimited wrapper and returns its int. The same rule as in
            // MergeFrom applies: an incoming 0 is stored only while the field is still null, so a
            // stream carrying 5 and then 0 for field 7 leaves 5.
            int? value = _single_reducedAreaX_codec.Read(ref input);
            if (reducedAreaX_ == null || value != 0) {
              ReducedAreaX = value;
            }
            break;
          }
          case 66: {
            // Same rule as field 7, applied to tag 66.
            int? value = _single_reducedAreaY_codec.Read(ref input);
            if (reducedAreaY_ == null || value != 0) {
              ReducedAreaY = value;
            }
            break;
          }
          case 74: {
            // Same rule as field 7, applied to tag 74.
            int? value = _single_reducedAreaWidth_codec.Read(ref input);
            if (reducedAreaWidth_ == null || value != 0) {
              ReducedAreaWidth = value;
            }
            break;
          }
          case 82: {
            // Same rule as field 7, applied to tag 82.
            int? value = _single_reducedAreaHeight_codec.Read(ref input);
            if (reducedAreaHeight_ == null || value != 0) {
              ReducedAreaHeight = value;
            }
            break;
          }
          case 89: {
            // Tag 89 = 11 << 3 | 1: eight raw bytes read as a double.
            DwellTime = input.ReadDouble();
            break;
          }
          case 97: {
            // Tag 97 = 12 << 3 | 1: eight raw bytes read as a double.
            ScanRotation = input.ReadDouble();
            break;
          }
        }
      }
    }

}
#endregion
}
