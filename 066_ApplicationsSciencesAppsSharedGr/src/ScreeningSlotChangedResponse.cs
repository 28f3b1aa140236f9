/*
 * Holds a protocol buffers message that reports a change to one screening slot: an int slot
 * number, a free-form string naming the updated property, and a "property" oneof whose single
 * active member carries the new value. That value is one of eight small wrapper messages (one
 * string, one int, six bools) or a MicroscopeImageMessage. The oneof is stored as one object slot
 * plus a case enum, and every getter, setter, comparison, size and write path keys off that case.
 * Incoming bytes reach InternalMergeFrom through Parser or MergeFrom(CodedInputStream) and are
 * dispatched by wire tag; outgoing bytes come from InternalWriteTo, whose byte count CalculateSize
 * must reproduce exactly, while unrecognised fields are kept aside and written back out.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared {
  #region Messages
  /// <summary>
  /// To indicate that there is a change in screening slot
  /// </summary>
  public sealed partial class ScreeningSlotChangedResponse : pb::IMessage<ScreeningSlotChangedResponse>
      , pb::IBufferMessage
      {
    /// <summary>
    /// Shared parser whose factory lambda builds a new empty instance for every parse, so each
    /// parse starts from default values and never reuses a previous result.
    /// </summary>
    private static readonly pb::MessageParser<ScreeningSlotChangedResponse> _parser = new pb::MessageParser<ScreeningSlotChangedResponse>(() => new ScreeningSlotChangedResponse());
    /// <summary>
    /// Stays null until the first unrecognised field is read or merged in; the write, size and hash
    /// paths check for null before touching it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<ScreeningSlotChangedResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Picks this message's descriptor by position in the reflection class's message list, so the
      // index must match where this message sits in that list.
      get { return global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningslotacquisitionsvcReflection.Descriptor.MessageTypes[5]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Explicit interface implementation, so code working through the general IMessage interface
      // gets the same static descriptor as the typed property.
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ScreeningSlotChangedResponse() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ScreeningSlotChangedResponse(ScreeningSlotChangedResponse other) : this() {
      // Scalar and string fields are copied directly; .NET strings cannot be changed in place, so
      // sharing the reference does not let the copy and the source affect each other.
      slotId_ = other.slotId_;
      propertyUpdated_ = other.propertyUpdated_;
      // Only the active oneof member is copied, and it is cloned rather than shared; when the
      // source case is None no branch matches and the copy keeps an empty oneof.
      switch (other.PropertyCase) {
        case PropertyOneofCase.AcquisitionStatusUpdated:
          // Assigning through the property setter also sets propertyCase_, so the copy's case ends
          // up equal to the source's without touching the field directly.
          AcquisitionStatusUpdated = other.AcquisitionStatusUpdated.Clone();
          break;
        case PropertyOneofCase.SelectedForAcquisitionUpdated:
          SelectedForAcquisitionUpdated = other.SelectedForAcquisitionUpdated.Clone();
          break;
        case PropertyOneofCase.PercentageCompletedUpdated:
          PercentageCompletedUpdated = other.PercentageCompletedUpdated.Clone();
          break;
        case PropertyOneofCase.IsGridsquareOccupiedUpdated:
          IsGridsquareOccupiedUpdated = other.IsGridsquareOccupiedUpdated.Clone();
          break;
        case PropertyOneofCase.IsLoadedOnStageUpdated:
          IsLoadedOnStageUpdated = other.IsLoadedOnStageUpdated.Clone();
          break;
        case PropertyOneofCase.IsCartridgeLoadingUpdated:
          IsCartridgeLoadingUpdated = other.IsCartridgeLoadingUpdated.Clone();
          break;
        case PropertyOneofCase.IsCategorizationPendingUpdated:
          IsCategorizationPendingUpdated = other.IsCategorizationPendingUpdated.Clone();
          break;
        case PropertyOneofCase.IsCategorizationInProgressUpdated:
          IsCategorizationInProgressUpdated = other.IsCategorizationInProgressUpdated.Clone();
          break;
        case PropertyOneofCase.AtlasImageUpdated:
          AtlasImageUpdated = other.AtlasImageUpdated.Clone();
          break;
      }

      // Unknown fields are carried over through UnknownFieldSet.Clone, so the copy writes the same
      // unrecognised data as the source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ScreeningSlotChangedResponse Clone() {
      // Builds the result with the copy constructor, which clones the active oneof member instead
      // of sharing it; take a clone before handing a message to code that may change it.
      return new ScreeningSlotChangedResponse(this);
    }

    /// <summary>Field number for the "slotId" field.</summary>
    public const int SlotIdFieldNumber = 1;
    /// <summary>
    /// Backing field for wire field 1; its default 0 counts as "not set" and is skipped when
    /// writing, sizing, hashing and merging.
    /// </summary>
    private int slotId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int SlotId {
      get { return slotId_; }
      set {
        // Any int is accepted, including negatives; setting 0 makes the field disappear from the
        // encoded bytes.
        slotId_ = value;
      }
    }

    /// <summary>Field number for the "propertyUpdated" field.</summary>
    public const int PropertyUpdatedFieldNumber = 2;
    /// <summary>
    /// Starts as the empty string rather than null, so the Length checks in hashing, sizing,
    /// writing and merging can read it directly.
    /// </summary>
    private string propertyUpdated_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string PropertyUpdated {
      get { return propertyUpdated_; }
      set {
        // CheckNotNull throws on null, which keeps propertyUpdated_ non-null for those Length
        // checks; clear the field by assigning "" instead.
        propertyUpdated_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "acquisitionStatusUpdated" field.</summary>
    public const int AcquisitionStatusUpdatedFieldNumber = 3;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Types.AcuisitionStatus AcquisitionStatusUpdated {
      // The cast is only reached when the stored case matches, so property_ holds this type there;
      // any other case yields null rather than another member's object.
      get { return propertyCase_ == PropertyOneofCase.AcquisitionStatusUpdated ? (global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Types.AcuisitionStatus) property_ : null; }
      set {
        // Assigning a value overwrites whichever oneof member was held. Example: setting
        // AcquisitionStatusUpdated and then PercentageCompletedUpdated leaves PropertyCase at
        // PercentageCompletedUpdated, and AcquisitionStatusUpdated then reads null.
        property_ = value;
        // Assigning null clears the whole oneof to None, even when a different member had been the
        // active one.
        propertyCase_ = value == null ? PropertyOneofCase.None : PropertyOneofCase.AcquisitionStatusUpdated;
      }
    }

    /// <summary>Field number for the "selectedForAcquisitionUpdated" field.</summary>
    public const int SelectedForAcquisitionUpdatedFieldNumber = 4;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Types.SelectedForAcquisition SelectedForAcquisitionUpdated {
      // Same single-slot rule: the held SelectedForAcquisition is returned only while the case is
      // SelectedForAcquisitionUpdated, otherwise null.
      get { return propertyCase_ == PropertyOneofCase.SelectedForAcquisitionUpdated ? (global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Types.SelectedForAcquisition) property_ : null; }
      set {
        // The reference is stored as given, not copied, so later changes to the passed wrapper
        // show up in this message too.
        property_ = value;
        propertyCase_ = value == null ? PropertyOneofCase.None : PropertyOneofCase.SelectedForAcquisitionUpdated;
      }
    }

    /// <summary>Field number for the "percentageCompletedUpdated" field.</summary>
    public const int PercentageCompletedUpdatedFieldNumber = 5;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Types.PercentageCompleted PercentageCompletedUpdated {
      // Returns null unless the percentage member is active, so callers check PropertyCase or null
      // before reading the inner value.
      get { return propertyCase_ == PropertyOneofCase.PercentageCompletedUpdated ? (global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Types.PercentageCompleted) property_ : null; }
      set {
        property_ = value;
        // The case value set here is 5, the same as this member's field number.
        propertyCase_ = value == null ? PropertyOneofCase.None : PropertyOneofCase.PercentageCompletedUpdated;
      }
    }

    /// <summary>Field number for the "isGridsquareOccupiedUpdated" field.</summary>
    public const int IsGridsquareOccupiedUpdatedFieldNumber = 6;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Types.IsGridSquareOccupied IsGridsquareOccupiedUpdated {
      // The wrapper type is spelled IsGridSquareOccupied while the property and case use
      // "Gridsquare"; both name the same oneof member, field 6.
      get { return propertyCase_ == PropertyOneofCase.IsGridsquareOccupiedUpdated ? (global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Types.IsGridSquareOccupied) property_ : null; }
      set {
        property_ = value;
        // Setting this member drops any other oneof member held before it.
        propertyCase_ = value == null ? PropertyOneofCase.None : PropertyOneofCase.IsGridsquareOccupiedUpdated;
      }
    }

    /// <summary>Field number for the "isLoadedOnStageUpdated" field.</summary>
    public const int IsLoadedOnStageUpdatedFieldNumber = 7;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Types.IsLoadedOnStage IsLoadedOnStageUpdated {
      // Returns the held stage wrapper only while the case is IsLoadedOnStageUpdated.
      get { return propertyCase_ == PropertyOneofCase.IsLoadedOnStageUpdated ? (global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Types.IsLoadedOnStage) property_ : null; }
      set {
        property_ = value;
        // Null clears the oneof; a value makes field 7 the active member.
        propertyCase_ = value == null ? PropertyOneofCase.None : PropertyOneofCase.IsLoadedOnStageUpdated;
      }
    }

    /// <summary>Field number for the "isCartridgeLoadingUpdated" field.</summary>
    public const int IsCartridgeLoadingUpdatedFieldNumber = 8;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Types.IsCartridgeLoadingInProgress IsCartridgeLoadingUpdated {
      // The property IsCartridgeLoadingUpdated pairs with the wrapper type
      // IsCartridgeLoadingInProgress; its case value is 8.
      get { return propertyCase_ == PropertyOneofCase.IsCartridgeLoadingUpdated ? (global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Types.IsCartridgeLoadingInProgress) property_ : null; }
      set {
        property_ = value;
        propertyCase_ = value == null ? PropertyOneofCase.None : PropertyOneofCase.IsCartridgeLoadingUpdated;
      }
    }

    /// <summary>Field number for the "isCategorizationPendingUpdated" field.</summary>
    public const int IsCategorizationPendingUpdatedFieldNumber = 9;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Types.IsCategorizationPending IsCategorizationPendingUpdated {
      // Returns null unless field 9 is the active member.
      get { return propertyCase_ == PropertyOneofCase.IsCategorizationPendingUpdated ? (global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Types.IsCategorizationPending) property_ : null; }
      set {
        property_ = value;
        propertyCase_ = value == null ? PropertyOneofCase.None : PropertyOneofCase.IsCategorizationPendingUpdated;
      }
    }

    /// <summary>Field number for the "isCategorizationInProgressUpdated" field.</summary>
    public const int IsCategorizationInProgressUpdatedFieldNumber = 10;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Types.IsCategorizationInProgress IsCategorizationInProgressUpdated {
      // Returns null unless field 10 is the active member.
      get { return propertyCase_ == PropertyOneofCase.IsCategorizationInProgressUpdated ? (global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Types.IsCategorizationInProgress) property_ : null; }
      set {
        property_ = value;
        propertyCase_ = value == null ? PropertyOneofCase.None : PropertyOneofCase.IsCategorizationInProgressUpdated;
      }
    }

    /// <summary>Field number for the "atlasImageUpdated" field.</summary>
    public const int AtlasImageUpdatedFieldNumber = 11;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.MicroscopeImageMessage AtlasImageUpdated {
      // The image member, field 11, follows the same rule as the wrappers: null unless it is the
      // active case.
      get { return propertyCase_ == PropertyOneofCase.AtlasImageUpdated ? (global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.MicroscopeImageMessage) property_ : null; }
      set {
        // Storing an image here drops any flag, status or percentage member held before.
        property_ = value;
        propertyCase_ = value == null ? PropertyOneofCase.None : PropertyOneofCase.AtlasImageUpdated;
      }
    }

    /// <summary>
    /// One slot for whichever oneof member is active; its content is only meaningful together with
    /// propertyCase_, and it is null when the case is None.
    /// </summary>
    private object property_;
    /// <summary>Enum of possible cases for the "property" oneof.</summary>
    public enum PropertyOneofCase {
      /// <summary>
      /// None is 0 and every other value equals its member's field number (3 to 11), so the cast in
      /// GetHashCode mixes in the active field number.
      /// </summary>
      None = 0,
      AcquisitionStatusUpdated = 3,
      SelectedForAcquisitionUpdated = 4,
      PercentageCompletedUpdated = 5,
      IsGridsquareOccupiedUpdated = 6,
      IsLoadedOnStageUpdated = 7,
      IsCartridgeLoadingUpdated = 8,
      IsCategorizationPendingUpdated = 9,
      IsCategorizationInProgressUpdated = 10,
      AtlasImageUpdated = 11,
    }
    /// <summary>
    /// Has to agree with property_ at all times; the setters and ClearProperty update both
    /// together, so change the oneof only through them.
    /// </summary>
    private PropertyOneofCase propertyCase_ = PropertyOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PropertyOneofCase PropertyCase {
      // Read-only view of the active member; change it by assigning a member property or calling
      // ClearProperty.
      get { return propertyCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearProperty() {
      // Resets the oneof only; SlotId, PropertyUpdated and unknown fields keep their values.
      propertyCase_ = PropertyOneofCase.None;
      property_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // The as-cast turns any other type, or null, into null, which the typed overload reports as
      // not equal.
      return Equals(other as ScreeningSlotChangedResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(ScreeningSlotChangedResponse other) {
      // A null argument is never equal; the reference check is a shortcut for comparing an
      // instance with itself.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Scalar fields compare by value, and string inequality compares text content, so separately
      // built strings with the same characters match.
      if (SlotId != other.SlotId) return false;
      if (PropertyUpdated != other.PropertyUpdated) return false;
      // object.Equals treats two nulls as equal, and the getters return null for inactive members,
      // so these nine checks in effect compare only the active members, through each member's own
      // Equals.
      if (!object.Equals(AcquisitionStatusUpdated, other.AcquisitionStatusUpdated)) return false;
      if (!object.Equals(SelectedForAcquisitionUpdated, other.SelectedForAcquisitionUpdated)) return false;
      if (!object.Equals(PercentageCompletedUpdated, other.PercentageCompletedUpdated)) return false;
      if (!object.Equals(IsGridsquareOccupiedUpdated, other.IsGridsquareOccupiedUpdated)) return false;
      if (!object.Equals(IsLoadedOnStageUpdated, other.IsLoadedOnStageUpdated)) return false;
      if (!object.Equals(IsCartridgeLoadingUpdated, other.IsCartridgeLoadingUpdated)) return false;
      if (!object.Equals(IsCategorizationPendingUpdated, other.IsCategorizationPendingUpdated)) return false;
      if (!object.Equals(IsCategorizationInProgressUpdated, other.IsCategorizationInProgressUpdated)) return false;
      if (!object.Equals(AtlasImageUpdated, other.AtlasImageUpdated)) return false;
      // Confirms both sides have the same member active, including both being None.
      if (PropertyCase != other.PropertyCase) return false;
      // Unknown fields count too: messages with identical known fields but different unrecognised
      // data are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each non-default part. Example: SlotId 5 and nothing else set
      // gives 1 ^ 5 = 4, and XOR with (int)None, which is 0, leaves 4.
      int hash = 1;
      // Default values are skipped, in line with the write path, so an unset field and one holding
      // its default hash alike.
      if (SlotId != 0) hash ^= SlotId.GetHashCode();
      if (PropertyUpdated.Length != 0) hash ^= PropertyUpdated.GetHashCode();
      // Each line is guarded by the case check, so only the active member's hash is used and a
      // null getter is never dereferenced.
      if (propertyCase_ == PropertyOneofCase.AcquisitionStatusUpdated) hash ^= AcquisitionStatusUpdated.GetHashCode();
      if (propertyCase_ == PropertyOneofCase.SelectedForAcquisitionUpdated) hash ^= SelectedForAcquisitionUpdated.GetHashCode();
      if (propertyCase_ == PropertyOneofCase.PercentageCompletedUpdated) hash ^= PercentageCompletedUpdated.GetHashCode();
      if (propertyCase_ == PropertyOneofCase.IsGridsquareOccupiedUpdated) hash ^= IsGridsquareOccupiedUpdated.GetHashCode();
      if (propertyCase_ == PropertyOneofCase.IsLoadedOnStageUpdated) hash ^= IsLoadedOnStageUpdated.GetHashCode();
      if (propertyCase_ == PropertyOneofCase.IsCartridgeLoadingUpdated) hash ^= IsCartridgeLoadingUpdated.GetHashCode();
      if (propertyCase_ == PropertyOneofCase.IsCategorizationPendingUpdated) hash ^= IsCategorizationPendingUpdated.GetHashCode();
      if (propertyCase_ == PropertyOneofCase.IsCategorizationInProgressUpdated) hash ^= IsCategorizationInProgressUpdated.GetHashCode();
      if (propertyCase_ == PropertyOneofCase.AtlasImageUpdated) hash ^= AtlasImageUpdated.GetHashCode();
      // Mixing in the case keeps members apart. Example: empty wrappers under
      // SelectedForAcquisitionUpdated and IsGridsquareOccupiedUpdated each hash to 1, so 1 ^ 1 =
      // 0, then XOR 4 gives 4 and XOR 6 gives 6.
      hash ^= (int) propertyCase_;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Renders the message as JSON text for logs and debugging; this is not the binary wire form.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands off to the buffer-based writer, which calls InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Zero is skipped. Tag 8 is field 1 with wire type 0, a varint: (1 << 3) | 0.
      if (SlotId != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(SlotId);
      }
      if (PropertyUpdated.Length != 0) {
        // Tag 18 is (2 << 3) | 2, field 2 as length-delimited bytes; an empty string is not
        // written.
        output.WriteRawTag(18);
        output.WriteString(PropertyUpdated);
      }
      // Only the active member is written. Tag 26 is (3 << 3) | 2; every oneof member is a
      // length-delimited submessage, so tags rise by 8 per field number.
      if (propertyCase_ == PropertyOneofCase.AcquisitionStatusUpdated) {
        output.WriteRawTag(26);
        output.WriteMessage(AcquisitionStatusUpdated);
      }
      if (propertyCase_ == PropertyOneofCase.SelectedForAcquisitionUpdated) {
        // Tag 34 is (4 << 3) | 2.
        output.WriteRawTag(34);
        output.WriteMessage(SelectedForAcquisitionUpdated);
      }
      if (propertyCase_ == PropertyOneofCase.PercentageCompletedUpdated) {
        // Tag 42 is (5 << 3) | 2, the percentage wrapper.
        output.WriteRawTag(42);
        output.WriteMessage(PercentageCompletedUpdated);
      }
      if (propertyCase_ == PropertyOneofCase.IsGridsquareOccupiedUpdated) {
        // Tag 50 is (6 << 3) | 2.
        output.WriteRawTag(50);
        output.WriteMessage(IsGridsquareOccupiedUpdated);
      }
      if (propertyCase_ == PropertyOneofCase.IsLoadedOnStageUpdated) {
        output.WriteRawTag(58);
        output.WriteMessage(IsLoadedOnStageUpdated);
      }
      if (propertyCase_ == PropertyOneofCase.IsCartridgeLoadingUpdated) {
        output.WriteRawTag(66);
        output.WriteMessage(IsCartridgeLoadingUpdated);
      }
      if (propertyCase_ == PropertyOneofCase.IsCategorizationPendingUpdated) {
        // Tag 74 is (9 << 3) | 2.
        output.WriteRawTag(74);
        output.WriteMessage(IsCategorizationPendingUpdated);
      }
      if (propertyCase_ == PropertyOneofCase.IsCategorizationInProgressUpdated) {
        output.WriteRawTag(82);
        output.WriteMessage(IsCategorizationInProgressUpdated);
      }
      if (propertyCase_ == PropertyOneofCase.AtlasImageUpdated) {
        // Tag 90 is (11 << 3) | 2, the image member.
        output.WriteRawTag(90);
        output.WriteMessage(AtlasImageUpdated);
      }
      if (_unknownFields != null) {
        // Unrecognised fields are written after all known ones, so data this code cannot interpret
        // survives a read-then-write round trip.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Must count exactly the bytes InternalWriteTo emits; any field added to one method needs
      // the same condition and size in the other, or a length prefix taken from this value will
      // not match the written bytes.
      int size = 0;
      if (SlotId != 0) {
        // Each tag here fits in one byte because field numbers 1 to 11 are below 16. Example:
        // SlotId 300 is a 2-byte varint, giving 3; a negative SlotId takes a 10-byte varint,
        // giving 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(SlotId);
      }
      if (PropertyUpdated.Length != 0) {
        // Counts the length varint plus the UTF-8 bytes. Example: "abc" gives 1 + (1 + 3) = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PropertyUpdated);
      }
      if (propertyCase_ == PropertyOneofCase.AcquisitionStatusUpdated) {
        // Message size includes the submessage's own length prefix; an empty wrapper adds 1 + 1 =
        // 2 bytes.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(AcquisitionStatusUpdated);
      }
      if (propertyCase_ == PropertyOneofCase.SelectedForAcquisitionUpdated) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(SelectedForAcquisitionUpdated);
      }
      if (propertyCase_ == PropertyOneofCase.PercentageCompletedUpdated) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(PercentageCompletedUpdated);
      }
      if (propertyCase_ == PropertyOneofCase.IsGridsquareOccupiedUpdated) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(IsGridsquareOccupiedUpdated);
      }
      if (propertyCase_ == PropertyOneofCase.IsLoadedOnStageUpdated) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(IsLoadedOnStageUpdated);
      }
      if (propertyCase_ == PropertyOneofCase.IsCartridgeLoadingUpdated) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(IsCartridgeLoadingUpdated);
      }
      if (propertyCase_ == PropertyOneofCase.IsCategorizationPendingUpdated) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(IsCategorizationPendingUpdated);
      }
      if (propertyCase_ == PropertyOneofCase.IsCategorizationInProgressUpdated) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(IsCategorizationInProgressUpdated);
      }
      if (propertyCase_ == PropertyOneofCase.AtlasImageUpdated) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(AtlasImageUpdated);
      }
      if (_unknownFields != null) {
        // Unknown fields add whatever they will write back out.
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(ScreeningSlotChangedResponse other) {
      // Merging null is a no-op.
      if (other == null) {
        return;
      }
      // A 0 in other never overwrites, so a merge cannot reset SlotId to 0; assign the property
      // directly for that.
      if (other.SlotId != 0) {
        SlotId = other.SlotId;
      }
      // Likewise an empty PropertyUpdated in other leaves this one unchanged.
      if (other.PropertyUpdated.Length != 0) {
        PropertyUpdated = other.PropertyUpdated;
      }
      // If this message already holds the same member, the getter returns it and values merge into
      // it; otherwise the getter returns null, a new wrapper is made, and the assignment replaces
      // any different member. Example: this holds IsLoadedOnStageUpdated, other holds
      // PercentageCompletedUpdated; afterwards only the percentage member remains.
      switch (other.PropertyCase) {
        case PropertyOneofCase.AcquisitionStatusUpdated:
          if (AcquisitionStatusUpdated == null) {
            AcquisitionStatusUpdated = new global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Types.AcuisitionStatus();
          }
          // The existing wrapper is changed in place, so any other code holding the same reference
          // sees the merged value.
          AcquisitionStatusUpdated.MergeFrom(other.AcquisitionStatusUpdated);
          break;
        case PropertyOneofCase.SelectedForAcquisitionUpdated:
          if (SelectedForAcquisitionUpdated == null) {
            SelectedForAcquisitionUpdated = new global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Types.SelectedForAcquisition();
          }
          // For a bool wrapper, a false in other leaves a true here untouched, because the
          // wrapper's merge skips false.
          SelectedForAcquisitionUpdated.MergeFrom(other.SelectedForAcquisitionUpdated);
          break;
        case PropertyOneofCase.PercentageCompletedUpdated:
          if (PercentageCompletedUpdated == null) {
            PercentageCompletedUpdated = new global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Types.PercentageCompleted();
          }
          // A 0 percentage in other keeps this message's value.
          PercentageCompletedUpdated.MergeFrom(other.PercentageCompletedUpdated);
          break;
        case PropertyOneofCase.IsGridsquareOccupiedUpdated:
          if (IsGridsquareOccupiedUpdated == null) {
            IsGridsquareOccupiedUpdated = new global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Types.IsGridSquareOccupied();
          }
          // A new wrapper is created only when the occupancy member was not already the active
          // one.
          IsGridsquareOccupiedUpdated.MergeFrom(other.IsGridsquareOccupiedUpdated);
          break;
        case PropertyOneofCase.IsLoadedOnStageUpdated:
          if (IsLoadedOnStageUpdated == null) {
            IsLoadedOnStageUpdated = new global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Types.IsLoadedOnStage();
          }
          IsLoadedOnStageUpdated.MergeFrom(other.IsLoadedOnStageUpdated);
          break;
        case PropertyOneofCase.IsCartridgeLoadingUpdated:
          if (IsCartridgeLoadingUpdated == null) {
            IsCartridgeLoadingUpdated = new global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Types.IsCartridgeLoadingInProgress();
          }
          IsCartridgeLoadingUpdated.MergeFrom(other.IsCartridgeLoadingUpdated);
          break;
        case PropertyOneofCase.IsCategorizationPendingUpdated:
          if (IsCategorizationPendingUpdated == null) {
            IsCategorizationPendingUpdated = new global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Types.IsCategorizationPending();
          }
          IsCategorizationPendingUpdated.MergeFrom(other.IsCategorizationPendingUpdated);
          break;
        case PropertyOneofCase.IsCategorizationInProgressUpdated:
          if (IsCategorizationInProgressUpdated == null) {
            IsCategorizationInProgressUpdated = new global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Types.IsCategorizationInProgress();
          }
          IsCategorizationInProgressUpdated.MergeFrom(other.IsCategorizationInProgressUpdated);
          break;
        case PropertyOneofCase.AtlasImageUpdated:
          if (AtlasImageUpdated == null) {
            AtlasImageUpdated = new global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.MicroscopeImageMessage();
          }
          // The image member is merged through its own MergeFrom once a target instance exists.
          AtlasImageUpdated.MergeFrom(other.AtlasImageUpdated);
          break;
      }

      // Unrecognised fields from other are added to this message's set.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Delegates to the buffer reader, which calls InternalMergeFrom; fields absent from the
      // input keep their current values.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
      // loop.
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any unlisted tag is kept as unknown, including a known field number arriving with
            // another wire type, since the tag encodes both. Example: field 1 sent
            // length-delimited has tag 10, not 8, and lands here.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // A repeated occurrence overwrites the earlier one, so the last value read wins;
            // unlike MergeFrom(other), a 0 read from the wire does overwrite.
            SlotId = input.ReadInt32();
            break;
          }
          case 18: {
            // Same last-wins rule; an empty string on the wire replaces any earlier text.
            PropertyUpdated = input.ReadString();
            break;
          }
          case 26: {
            // A new wrapper is built for each occurrence rather than reading into the held
            // instance.
            global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Types.AcuisitionStatus subBuilder = new global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Types.AcuisitionStatus();
            // If the same member is already active its values are copied in first, so two
            // occurrences of field 3 combine; a different active member is not copied and gets
            // replaced.
            if (propertyCase_ == PropertyOneofCase.AcquisitionStatusUpdated) {
              subBuilder.MergeFrom(AcquisitionStatusUpdated);
            }
            // ReadMessage reads the length prefix and parses exactly that many bytes into the
            // wrapper.
            input.ReadMessage(subBuilder);
            // Assigning through the setter sets the case, so when several oneof fields appear in
            // one input the last one read decides the active member.
            AcquisitionStatusUpdated = subBuilder;
            break;
          }
          case 34: {
            // Field 4 follows the same build, pre-merge, read, assign sequence.
            global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Types.SelectedForAcquisition subBuilder = new global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Types.SelectedForAcquisition();
            if (propertyCase_ == PropertyOneofCase.SelectedForAcquisitionUpdated) {
              subBuilder.MergeFrom(SelectedForAcquisitionUpdated);
            }
            input.ReadMessage(subBuilder);
            SelectedForAcquisitionUpdated = subBuilder;
            break;
          }
          case 42: {
            // Field 5 follows the same sequence for the percentage wrapper.
            global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Types.PercentageCompleted subBuilder = new global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Types.PercentageCompleted();
            if (propertyCase_ == PropertyOneofCase.PercentageCompletedUpdated) {
              subBuilder.MergeFrom(PercentageCompletedUpdated);
            }
            input.ReadMessage(subBuilder);
            PercentageCompletedUpdated = subBuilder;
            break;
          }
          case 50: {
            global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Types.IsGridSquareOccupied subBuilder = new global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Types.IsGridSquareOccupied();
            if (propertyCase_ == PropertyOneofCase.IsGridsquareOccupiedUpdated) {
              subBuilder.MergeFrom(IsGridsquareOccupiedUpdated);
            }
            input.ReadMessage(subBuilder);
            IsGridsquareOccupiedUpdated = subBuilder;
            break;
          }
          case 58: {
            // Field 7 follows the same sequence for the stage wrapper.
            global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Types.IsLoadedOnStage subBuilder = new global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Types.IsLoadedOnStage();
            if (propertyCase_ == PropertyOneofCase.IsLoadedOnStageUpdated) {
              subBuilder.MergeFrom(IsLoadedOnStageUpdated);
            }
            input.ReadMessage(subBuilder);
            IsLoadedOnStageUpdated = subBuilder;
            break;
          }
          case 66: {
            global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Types.IsCartridgeLoadingInProgress subBuilder = new global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Types.IsCartridgeLoadingInProgress();
            if (propertyCase_ == PropertyOneofCase.IsCartridgeLoadingUpdated) {
              subBuilder.MergeFrom(IsCartridgeLoadingUpdated);
            }
            input.ReadMessage(subBuilder);
            IsCartridgeLoadingUpdated = subBuilder;
            break;
          }
          case 74: {
            // Field 9 follows the same sequence for the pending-categorization wrapper.
            global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Types.IsCategorizationPending subBuilder = new global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Types.IsCategorizationPending();
            if (propertyCase_ == PropertyOneofCase.IsCategorizationPendingUpdated) {
              subBuilder.MergeFrom(IsCategorizationPendingUpdated);
            }
            input.ReadMessage(subBuilder);
            IsCategorizationPendingUpdated = subBuilder;
            break;
          }
          case 82: {
            global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Types.IsCategorizationInProgress subBuilder = new global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Types.IsCategorizationInProgress();
            if (propertyCase_ == PropertyOneofCase.IsCategorizationInProgressUpdated) {
              subBuilder.MergeFrom(IsCategorizationInProgressUpdated);
            }
            input.ReadMessage(subBuilder);
            IsCategorizationInProgressUpdated = subBuilder;
            break;
          }
          case 90: {
            // Field 11 builds a MicroscopeImageMessage the same way as the wrappers.
            global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.MicroscopeImageMessage subBuilder = new global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.MicroscopeImageMessage();
            if (propertyCase_ == PropertyOneofCase.AtlasImageUpdated) {
              // Only an image already active is merged in first; any other active member is
              // discarded when the new image is assigned.
              subBuilder.MergeFrom(AtlasImageUpdated);
            }
            input.ReadMessage(subBuilder);
            AtlasImageUpdated = subBuilder;
            break;
          }
        }
      }
    }

    #region Nested types
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static partial class Types {
      public sealed partial class AcuisitionStatus : pb::IMessage<AcuisitionStatus>
          , pb::IBufferMessage
          {
        /// <summary>
        /// Parser for the status text wrapper; each parse begins from a new empty instance.
        /// </summary>
        private static readonly pb::MessageParser<AcuisitionStatus> _parser = new pb::MessageParser<AcuisitionStatus>(() => new AcuisitionStatus());
        private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<AcuisitionStatus> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
          // Positional lookup among the outer message's nested types: index 0 here, rising by one
          // for each following wrapper in this class.
          get { return global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Descriptor.NestedTypes[0]; }
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public AcuisitionStatus() {
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public AcuisitionStatus(AcuisitionStatus other) : this() {
          // Copying the string reference is enough because strings cannot be changed in place.
          acquisitionStatusUpdatedValue_ = other.acquisitionStatusUpdatedValue_;
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public AcuisitionStatus Clone() {
          return new AcuisitionStatus(this);
        }

        /// <summary>Field number for the "acquisitionStatusUpdatedValue" field.</summary>
        public const int AcquisitionStatusUpdatedValueFieldNumber = 1;
        /// <summary>
        /// Non-null default, so Length can be read without a null check.
        /// </summary>
        private string acquisitionStatusUpdatedValue_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string AcquisitionStatusUpdatedValue {
          get { return acquisitionStatusUpdatedValue_; }
          set {
            // Null is rejected with an exception; assign "" to clear the status.
            acquisitionStatusUpdatedValue_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
          return Equals(other as AcuisitionStatus);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(AcuisitionStatus other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // Compares the status text by content, then the unknown fields.
          if (AcquisitionStatusUpdatedValue != other.AcquisitionStatusUpdatedValue) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
          int hash = 1;
          // The empty string is skipped, so an empty wrapper with no unknown fields hashes to 1.
          if (AcquisitionStatusUpdatedValue.Length != 0) hash ^= AcquisitionStatusUpdatedValue.GetHashCode();
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
          output.WriteRawMessage(this);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
          if (AcquisitionStatusUpdatedValue.Length != 0) {
            // Tag 10 is (1 << 3) | 2: field 1 as length-delimited text, skipped when empty.
            output.WriteRawTag(10);
            output.WriteString(AcquisitionStatusUpdatedValue);
          }
          if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
          }
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
          int size = 0;
          if (AcquisitionStatusUpdatedValue.Length != 0) {
            // Example: status "Done" gives 1 tag byte + 1 length byte + 4 bytes = 6.
            size += 1 + pb::CodedOutputStream.ComputeStringSize(AcquisitionStatusUpdatedValue);
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(AcuisitionStatus other) {
          if (other == null) {
            return;
          }
          // An empty status in other does not overwrite a non-empty one here.
          if (other.AcquisitionStatusUpdatedValue.Length != 0) {
            AcquisitionStatusUpdatedValue = other.AcquisitionStatusUpdatedValue;
          }
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
          input.ReadRawMessage(this);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
              default:
                // Unrecognised tags are kept so they are written back out.
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              case 10: {
                // The last occurrence wins, and an empty string read from the wire does overwrite.
                AcquisitionStatusUpdatedValue = input.ReadString();
                break;
              }
            }
          }
        }

      }

      public sealed partial class SelectedForAcquisition : pb::IMessage<SelectedForAcquisition>
          , pb::IBufferMessage
          {
        /// <summary>
        /// Parser for the first of six wrappers that each carry a single bool.
        /// </summary>
        private static readonly pb::MessageParser<SelectedForAcquisition> _parser = new pb::MessageParser<SelectedForAcquisition>(() => new SelectedForAcquisition());
        private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<SelectedForAcquisition> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
          // Index 1 in the outer message's nested types.
          get { return global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Descriptor.NestedTypes[1]; }
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public SelectedForAcquisition() {
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public SelectedForAcquisition(SelectedForAcquisition other) : this() {
          selectedForAcquisitionUpdatedValue_ = other.selectedForAcquisitionUpdatedValue_;
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public SelectedForAcquisition Clone() {
          return new SelectedForAcquisition(this);
        }

        /// <summary>Field number for the "selectedForAcquisitionUpdatedValue" field.</summary>
        public const int SelectedForAcquisitionUpdatedValueFieldNumber = 1;
        /// <summary>
        /// Defaults to false, which counts as unset and is never written.
        /// </summary>
        private bool selectedForAcquisitionUpdatedValue_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool SelectedForAcquisitionUpdatedValue {
          get { return selectedForAcquisitionUpdatedValue_; }
          set {
            selectedForAcquisitionUpdatedValue_ = value;
          }
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
          return Equals(other as SelectedForAcquisition);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(SelectedForAcquisition other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (SelectedForAcquisitionUpdatedValue != other.SelectedForAcquisitionUpdatedValue) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
          int hash = 1;
          // Boolean.GetHashCode gives 1 for true, so true with no unknown fields hashes to 1 ^ 1 =
          // 0, while false stays at 1.
          if (SelectedForAcquisitionUpdatedValue != false) hash ^= SelectedForAcquisitionUpdatedValue.GetHashCode();
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
          output.WriteRawMessage(this);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
          if (SelectedForAcquisitionUpdatedValue != false) {
            // Tag 8 is field 1 as a varint; WriteBool emits a single byte.
            output.WriteRawTag(8);
            output.WriteBool(SelectedForAcquisitionUpdatedValue);
          }
          if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
          }
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
          int size = 0;
          if (SelectedForAcquisitionUpdatedValue != false) {
            // Fixed 2 bytes: one tag byte and one value byte, with no length prefix.
            size += 1 + 1;
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(SelectedForAcquisition other) {
          if (other == null) {
            return;
          }
          // Only true is merged, so merging a wrapper holding false cannot turn a true value
          // false; assign the property to do that.
          if (other.SelectedForAcquisitionUpdatedValue != false) {
            SelectedForAcquisitionUpdatedValue = other.SelectedForAcquisitionUpdatedValue;
          }
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
          input.ReadRawMessage(this);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
              default:
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              case 8: {
                // The last occurrence wins, and unlike the merge above a false read from the wire
                // does overwrite.
                SelectedForAcquisitionUpdatedValue = input.ReadBool();
                break;
              }
            }
          }
        }

      }

      public sealed partial class PercentageCompleted : pb::IMessage<PercentageCompleted>
          , pb::IBufferMessage
          {
        /// <summary>
        /// Parser for the int percentage wrapper.
        /// </summary>
        private static readonly pb::MessageParser<PercentageCompleted> _parser = new pb::MessageParser<PercentageCompleted>(() => new PercentageCompleted());
        private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<PercentageCompleted> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
          // Index 2 in the outer message's nested types.
          get { return global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Descriptor.NestedTypes[2]; }
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public PercentageCompleted() {
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public PercentageCompleted(PercentageCompleted other) : this() {
          percentageCompletedUpdatedValue_ = other.percentageCompletedUpdatedValue_;
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public PercentageCompleted Clone() {
          return new PercentageCompleted(this);
        }

        /// <summary>Field number for the "percentageCompletedUpdatedValue" field.</summary>
        public const int PercentageCompletedUpdatedValueFieldNumber = 1;
        /// <summary>
        /// Plain int with no range check: values below 0 or above 100 are stored and sent as given.
        /// </summary>
        private int percentageCompletedUpdatedValue_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int PercentageCompletedUpdatedValue {
          get { return percentageCompletedUpdatedValue_; }
          set {
            // No clamping or validation happens on assignment.
            percentageCompletedUpdatedValue_ = value;
          }
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
          return Equals(other as PercentageCompleted);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(PercentageCompleted other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (PercentageCompletedUpdatedValue != other.PercentageCompletedUpdatedValue) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
          int hash = 1;
          // Int32.GetHashCode returns the value itself. Example: 40 gives 1 ^ 40 = 41.
          if (PercentageCompletedUpdatedValue != 0) hash ^= PercentageCompletedUpdatedValue.GetHashCode();
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
          output.WriteRawMessage(this);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
          // Zero is skipped; a non-zero value goes out as a varint under tag 8.
          if (PercentageCompletedUpdatedValue != 0) {
            output.WriteRawTag(8);
            output.WriteInt32(PercentageCompletedUpdatedValue);
          }
          if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
          }
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
          int size = 0;
          if (PercentageCompletedUpdatedValue != 0) {
            // Example: 75 is a 1-byte varint, giving 2; -1 takes a 10-byte varint, giving 11.
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(PercentageCompletedUpdatedValue);
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(PercentageCompleted other) {
          if (other == null) {
            return;
          }
          // A 0 in other is not merged, so resetting to 0 needs a direct assignment.
          if (other.PercentageCompletedUpdatedValue != 0) {
            PercentageCompletedUpdatedValue = other.PercentageCompletedUpdatedValue;
          }
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
          input.ReadRawMessage(this);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
              default:
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              case 8: {
                // The last occurrence wins, including a 0 read from the wire.
                PercentageCompletedUpdatedValue = input.ReadInt32();
                break;
              }
            }
          }
        }

      }

      public sealed partial class IsGridSquareOccupied : pb::IMessage<IsGridSquareOccupied>
          , pb::IBufferMessage
          {
        /// <summary>
        /// Parser for the grid square occupancy wrapper.
        /// </summary>
        private static readonly pb::MessageParser<IsGridSquareOccupied> _parser = new pb::MessageParser<IsGridSquareOccupied>(() => new IsGridSquareOccupied());
        private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<IsGridSquareOccupied> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
          // Index 3 in the outer message's nested types.
          get { return global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Descriptor.NestedTypes[3]; }
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public IsGridSquareOccupied() {
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public IsGridSquareOccupied(IsGridSquareOccupied other) : this() {
          isGridsquareOccupiedUpdatedValue_ = other.isGridsquareOccupiedUpdatedValue_;
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public IsGridSquareOccupied Clone() {
          return new IsGridSquareOccupied(this);
        }

        /// <summary>Field number for the "isGridsquareOccupiedUpdatedValue" field.</summary>
        public const int IsGridsquareOccupiedUpdatedValueFieldNumber = 1;
        /// <summary>
        /// False is the default and is treated as unset on write, hash and merge.
        /// </summary>
        private bool isGridsquareOccupiedUpdatedValue_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool IsGridsquareOccupiedUpdatedValue {
          get { return isGridsquareOccupiedUpdatedValue_; }
          set {
            isGridsquareOccupiedUpdatedValue_ = value;
          }
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
          return Equals(other as IsGridSquareOccupied);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(IsGridSquareOccupied other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (IsGridsquareOccupiedUpdatedValue != other.IsGridsquareOccupiedUpdatedValue) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
          int hash = 1;
          // Only true contributes, so an empty or false wrapper with no unknown fields hashes to
          // 1.
          if (IsGridsquareOccupiedUpdatedValue != false) hash ^= IsGridsquareOccupiedUpdatedValue.GetHashCode();
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
          output.WriteRawMessage(this);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
          if (IsGridsquareOccupiedUpdatedValue != false) {
            // Written only when true: tag 8 then one byte.
            output.WriteRawTag(8);
            output.WriteBool(IsGridsquareOccupiedUpdatedValue);
          }
          if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
          }
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
          int size = 0;
          if (IsGridsquareOccupiedUpdatedValue != false) {
            // One tag byte plus one value byte.
            size += 1 + 1;
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(IsGridSquareOccupied other) {
          if (other == null) {
            return;
          }
          // Merging false over true leaves true in place.
          if (other.IsGridsquareOccupiedUpdatedValue != false) {
            IsGridsquareOccupiedUpdatedValue = other.IsGridsquareOccupiedUpdatedValue;
          }
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
          input.ReadRawMessage(this);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
              default:
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              case 8: {
                // Overwrites on each occurrence, including a false read from the wire.
                IsGridsquareOccupiedUpdatedValue = input.ReadBool();
                break;
              }
            }
          }
        }

      }

      public sealed partial class IsLoadedOnStage : pb::IMessage<IsLoadedOnStage>
          , pb::IBufferMessage
          {
        /// <summary>
        /// Parser for the stage-load flag wrapper.
        /// </summary>
        private static readonly pb::MessageParser<IsLoadedOnStage> _parser = new pb::MessageParser<IsLoadedOnStage>(() => new IsLoadedOnStage());
        private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<IsLoadedOnStage> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
          // Index 4 in the outer message's nested types.
          get { return global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Descriptor.NestedTypes[4]; }
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public IsLoadedOnStage() {
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public IsLoadedOnStage(IsLoadedOnStage other) : this() {
          isLoadedOnStageUpdatedValue_ = other.isLoadedOnStageUpdatedValue_;
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public IsLoadedOnStage Clone() {
          return new IsLoadedOnStage(this);
        }

        /// <summary>Field number for the "isLoadedOnStageUpdatedValue" field.</summary>
        public const int IsLoadedOnStageUpdatedValueFieldNumber = 1;
        /// <summary>
        /// Defaults to false; an encoded wrapper holding false carries no bytes for this field.
        /// </summary>
        private bool isLoadedOnStageUpdatedValue_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool IsLoadedOnStageUpdatedValue {
          get { return isLoadedOnStageUpdatedValue_; }
          set {
            isLoadedOnStageUpdatedValue_ = value;
          }
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
          return Equals(other as IsLoadedOnStage);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(IsLoadedOnStage other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (IsLoadedOnStageUpdatedValue != other.IsLoadedOnStageUpdatedValue) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
          int hash = 1;
          // A true value XORs in 1, so the hash drops from 1 to 0 when there are no unknown
          // fields.
          if (IsLoadedOnStageUpdatedValue != false) hash ^= IsLoadedOnStageUpdatedValue.GetHashCode();
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
          output.WriteRawMessage(this);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
          // Skipped when false, so a false wrapper encodes as zero bytes plus any unknown fields.
          if (IsLoadedOnStageUpdatedValue != false) {
            output.WriteRawTag(8);
            output.WriteBool(IsLoadedOnStageUpdatedValue);
          }
          if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
          }
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
          int size = 0;
          // 2 bytes when true, 0 when false.
          if (IsLoadedOnStageUpdatedValue != false) {
            size += 1 + 1;
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(IsLoadedOnStage other) {
          if (other == null) {
            return;
          }
          // Only true is copied; a false in other never clears this flag.
          if (other.IsLoadedOnStageUpdatedValue != false) {
            IsLoadedOnStageUpdatedValue = other.IsLoadedOnStageUpdatedValue;
          }
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
          input.ReadRawMessage(this);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
              default:
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              case 8: {
                // Reading from the wire, the last value wins whether true or false.
                IsLoadedOnStageUpdatedValue = input.ReadBool();
                break;
              }
            }
          }
        }

      }

      public sealed partial class IsCartridgeLoadingInProgress : pb::IMessage<IsCartridgeLoadingInProgress>
          , pb::IBufferMessage
          {
        /// <summary>
        /// Parser for the cartridge-loading flag wrapper, reached from the outer
        /// IsCartridgeLoadingUpdated property.
        /// </summary>
        private static readonly pb::MessageParser<IsCartridgeLoadingInProgress> _parser = new pb::MessageParser<IsCartridgeLoadingInProgress>(() => new IsCartridgeLoadingInProgress());
        private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<IsCartridgeLoadingInProgress> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
          // Index 5 in the outer message's nested types.
          get { return global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Descriptor.NestedTypes[5]; }
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public IsCartridgeLoadingInProgress() {
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public IsCartridgeLoadingInProgress(IsCartridgeLoadingInProgress other) : this() {
          isCartridgeLoadingInProgressUpdatedValue_ = other.isCartridgeLoadingInProgressUpdatedValue_;
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public IsCartridgeLoadingInProgress Clone() {
          return new IsCartridgeLoadingInProgress(this);
        }

        /// <summary>Field number for the "isCartridgeLoadingInProgressUpdatedValue" field.</summary>
        public const int IsCartridgeLoadingInProgressUpdatedValueFieldNumber = 1;
        /// <summary>
        /// Defaults to false, which the write, hash and merge paths all treat as unset.
        /// </summary>
        private bool isCartridgeLoadingInProgressUpdatedValue_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool IsCartridgeLoadingInProgressUpdatedValue {
          get { return isCartridgeLoadingInProgressUpdatedValue_; }
          set {
            isCartridgeLoadingInProgressUpdatedValue_ = value;
          }
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
          return Equals(other as IsCartridgeLoadingInProgress);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(IsCartridgeLoadingInProgress other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (IsCartridgeLoadingInProgressUpdatedValue != other.IsCartridgeLoadingInProgressUpdatedValue) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
          int hash = 1;
          // Only true changes the hash, from 1 to 0 when no unknown fields exist.
          if (IsCartridgeLoadingInProgressUpdatedValue != false) hash ^= IsCartridgeLoadingInProgressUpdatedValue.GetHashCode();
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
          output.WriteRawMessage(this);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
          // Tag 8 and one byte, written only for true.
          if (IsCartridgeLoadingInProgressUpdatedValue != false) {
            output.WriteRawTag(8);
            output.WriteBool(IsCartridgeLoadingInProgressUpdatedValue);
          }
          if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
          }
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
          int size = 0;
          // Fixed size of 2 when the flag is set.
          if (IsCartridgeLoadingInProgressUpdatedValue != false) {
            size += 1 + 1;
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(IsCartridgeLoadingInProgress other) {
          if (other == null) {
            return;
          }
          // A false in other leaves a true here untouched.
          if (other.IsCartridgeLoadingInProgressUpdatedValue != false) {
            IsCartridgeLoadingInProgressUpdatedValue = other.IsCartridgeLoadingInProgressUpdatedValue;
          }
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
          input.ReadRawMessage(this);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
              default:
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              case 8: {
                // A later occurrence replaces an earlier one.
                IsCartridgeLoadingInProgressUpdatedValue = input.ReadBool();
                break;
              }
            }
          }
        }

      }

      public sealed partial class IsCategorizationPending : pb::IMessage<IsCategorizationPending>
          , pb::IBufferMessage
          {
        /// <summary>
        /// Parser for the pending-categorization flag wrapper.
        /// </summary>
        private static readonly pb::MessageParser<IsCategorizationPending> _parser = new pb::MessageParser<IsCategorizationPending>(() => new IsCategorizationPending());
        private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<IsCategorizationPending> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
          // Index 6 in the outer message's nested types.
          get { return global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Descriptor.NestedTypes[6]; }
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public IsCategorizationPending() {
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public IsCategorizationPending(IsCategorizationPending other) : this() {
          isCategorizationPendingUpdatedValue_ = other.isCategorizationPendingUpdatedValue_;
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public IsCategorizationPending Clone() {
          return new IsCategorizationPending(this);
        }

        /// <summary>Field number for the "isCategorizationPendingUpdatedValue" field.</summary>
        public const int IsCategorizationPendingUpdatedValueFieldNumber = 1;
        /// <summary>
        /// Defaults to false and counts as unset.
        /// </summary>
        private bool isCategorizationPendingUpdatedValue_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool IsCategorizationPendingUpdatedValue {
          get { return isCategorizationPendingUpdatedValue_; }
          set {
            isCategorizationPendingUpdatedValue_ = value;
          }
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
          return Equals(other as IsCategorizationPending);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(IsCategorizationPending other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (IsCategorizationPendingUpdatedValue != other.IsCategorizationPendingUpdatedValue) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
          int hash = 1;
          // Only true contributes, turning the starting 1 into 0 when there are no unknown fields.
          if (IsCategorizationPendingUpdatedValue != false) hash ^= IsCategorizationPendingUpdatedValue.GetHashCode();
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
          output.WriteRawMessage(this);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
          // Tag 8 plus one byte, only for true.
          if (IsCategorizationPendingUpdatedValue != false) {
            output.WriteRawTag(8);
            output.WriteBool(IsCategorizationPendingUpdatedValue);
          }
          if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
          }
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
          int size = 0;
          if (IsCategorizationPendingUpdatedValue != false) {
            // Two bytes when set, nothing otherwise.
            size += 1 + 1;
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(IsCategorizationPending other) {
          if (other == null) {
            return;
          }
          // Merge copies true only; clearing the flag needs a direct assignment.
          if (other.IsCategorizationPendingUpdatedValue != false) {
            IsCategorizationPendingUpdatedValue = other.IsCategorizationPendingUpdatedValue;
          }
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
          input.ReadRawMessage(this);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
              default:
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              case 8: {
                // A false read from the wire does replace an earlier true.
                IsCategorizationPendingUpdatedValue = input.ReadBool();
                break;
              }
            }
          }
        }

      }

      public sealed partial class IsCategorizationInProgress : pb::IMessage<IsCategorizationInProgress>
          , pb::IBufferMessage
          {
        /// <summary>
        /// Parser for the in-progress categorization flag wrapper.
        /// </summary>
        private static readonly pb::MessageParser<IsCategorizationInProgress> _parser = new pb::MessageParser<IsCategorizationInProgress>(() => new IsCategorizationInProgress());
        private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<IsCategorizationInProgress> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
          // Index 7, the last of the nested types in this class.
          get { return global::Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSlotChangedResponse.Descriptor.NestedTypes[7]; }
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public IsCategorizationInProgress() {
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public IsCategorizationInProgress(IsCategorizationInProgress other) : this() {
          isCategorizationInProgressUpdatedValue_ = other.isCategorizationInProgressUpdatedValue_;
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public IsCategorizationInProgress Clone() {
          return new IsCategorizationInProgress(this);
        }

        /// <summary>Field number for the "isCategorizationInProgressUpdatedValue" field.</summary>
        public const int IsCategorizationInProgressUpdatedValueFieldNumber = 1;
        /// <summary>
        /// Defaults to false and counts as unset.
        /// </summary>
        private bool isCategorizationInProgressUpdatedValue_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool IsCategorizationInProgressUpdatedValue {
          get { return isCategorizationInProgressUpdatedValue_; }
          set {
            isCategorizationInProgressUpdatedValue_ = value;
          }
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
          return Equals(other as IsCategorizationInProgress);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(IsCategorizationInProgress other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (IsCategorizationInProgressUpdatedValue != other.IsCategorizationInProgressUpdatedValue) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
          int hash = 1;
          // Only true contributes, turning the starting 1 into 0 when there are no unknown fields.
          if (IsCategorizationInProgressUpdatedValue != false) hash ^= IsCategorizationInProgressUpdatedValue.GetHashCode();
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
          output.WriteRawMessage(this);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
          // Written only when true, as tag 8 and one byte.
          if (IsCategorizationInProgressUpdatedValue != false) {
            output.WriteRawTag(8);
            output.WriteBool(IsCategorizationInProgressUpdatedValue);
          }
          if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
          }
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
          int size = 0;
          if (IsCategorizationInProgressUpdatedValue != false) {
            // Two bytes when set, nothing otherwise.
            size += 1 + 1;
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(IsCategorizationInProgress other) {
          if (other == null) {
            return;
          }
          // A false in other cannot clear a true here.
          if (other.IsCategorizationInProgressUpdatedValue != false) {
            IsCategorizationInProgressUpdatedValue = other.IsCategorizationInProgressUpdatedValue;
          }
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
          input.ReadRawMessage(this);
        }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
              default:
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              case 8: {
                // The last occurrence read wins, true or false.
                IsCategorizationInProgressUpdatedValue = input.ReadBool();
                break;
              }
            }
          }
        }

      }

    }
    #endregion
  }
  #endregion
}

#endregion Designer generated code
