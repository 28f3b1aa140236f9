/*
 * Declares the protobuf enums shared by the Maps gRPC messages, each member tagged with its wire
 * name through OriginalName. Every enum carries its own explicit numbers, and several add second
 * C# names that reuse an existing number. The number, not the C# name, is what goes on the wire.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Maps.Grpc.Common {

  #region Enums
  /// <summary>
  /// An unset status field reads as Notspecified (0). Code reading it should treat 0 as "no status"
  /// rather than a real state.
  /// </summary>
  public enum BatchPositionStatus {
    [pbr::OriginalName("BATCH_POSITION_STATUS_NOTSPECIFIED")] Notspecified = 0,
    [pbr::OriginalName("BATCH_POSITION_STATUS_INITIALIZED")] Initialized = 1,
    [pbr::OriginalName("BATCH_POSITION_STATUS_REFINED")] Refined = 2,
    [pbr::OriginalName("BATCH_POSITION_STATUS_FAILED")] Failed = 3,
    [pbr::OriginalName("BATCH_POSITION_STATUS_ACQUIRED")] Acquired = 4,
    /// <summary>
    /// NotSpecified is the same value 0 under another name, so a switch can list only one of the
    /// two as a case label.
    /// </summary>
    [pbr::OriginalName("BATCH_POSITION_STATUS_NOTSPECIFIED", PreferredAlias = false)] NotSpecified = Notspecified,
  }

  public enum LamellaStatus {
    [pbr::OriginalName("LAMELLA_STATUS_NEW")] New = 0,
    [pbr::OriginalName("LAMELLA_STATUS_IN_PROGRESS")] InProgress = 1,
    [pbr::OriginalName("LAMELLA_STATUS_FAILED")] Failed = 2,
    [pbr::OriginalName("LAMELLA_STATUS_SUCCESS")] Success = 3,
    [pbr::OriginalName("LAMELLA_STATUS_RESET")] Reset = 4,
    /// <summary>
    /// None equals New (0), so a default or unset lamella status reads as New, not as a separate
    /// "no value" state.
    /// </summary>
    [pbr::OriginalName("LAMELLA_STATUS_NEW", PreferredAlias = false)] None = New,
  }

  public enum OperatingMode {
    /// <summary>
    /// OperatingMode has no unspecified entry, so an unset field is indistinguishable from Tem (0).
    /// </summary>
    [pbr::OriginalName("OPERATING_MODE_TEM")] Tem = 0,
    [pbr::OriginalName("OPERATING_MODE_EFTEM")] Eftem = 1,
    [pbr::OriginalName("OPERATING_MODE_STEM")] Stem = 2,
  }

  public enum ClientId {
    [pbr::OriginalName("CLIENT_ID_UNKNOWN")] Unknown = 0,
    [pbr::OriginalName("CLIENT_ID_GRPC_SERVER")] GrpcServer = 1,
    [pbr::OriginalName("CLIENT_ID_GRPC_MONITOR")] GrpcMonitor = 2,
    [pbr::OriginalName("CLIENT_ID_GRPC_TEST_CLIENT")] GrpcTestClient = 3,
    [pbr::OriginalName("CLIENT_ID_MAPS")] Maps = 4,
    [pbr::OriginalName("CLIENT_ID_TOMOGRAPHY")] Tomography = 5,
    [pbr::OriginalName("CLIENT_ID_AUTOTEM")] Autotem = 6,
    /// <summary>
    /// Microscope, Server and Monitor reuse 0, 1 and 2. Control2 and Control3 keep their explicit 7
    /// and 8 despite appearing after the aliases, so a new member needs a number above 8.
    /// </summary>
    [pbr::OriginalName("CLIENT_ID_UNKNOWN", PreferredAlias = false)] Microscope = Unknown,
    [pbr::OriginalName("CLIENT_ID_GRPC_SERVER", PreferredAlias = false)] Server = GrpcServer,
    [pbr::OriginalName("CLIENT_ID_GRPC_MONITOR", PreferredAlias = false)] Monitor = GrpcMonitor,
    [pbr::OriginalName("CLIENT_ID_CONTROL2")] Control2 = 7,
    [pbr::OriginalName("CLIENT_ID_CONTROL3")] Control3 = 8,
  }

  /// <summary>
  /// An unset client type reads as Unknown (0).
  /// </summary>
  public enum ClientType {
    [pbr::OriginalName("CLIENT_TYPE_UNKNOWN")] Unknown = 0,
    [pbr::OriginalName("CLIENT_TYPE_ANNOUNCER")] Announcer = 1,
    [pbr::OriginalName("CLIENT_TYPE_LISTENER")] Listener = 2,
  }

  public enum ChannelState {
    [pbr::OriginalName("CHANNEL_STATE_DISCONNECTED")] Disconnected = 0,
    [pbr::OriginalName("CHANNEL_STATE_WAITING_FOR_ANNOUNCER")] WaitingForAnnouncer = 1,
    [pbr::OriginalName("CHANNEL_STATE_WAITING_FOR_LISTENER")] WaitingForListener = 2,
    [pbr::OriginalName("CHANNEL_STATE_ESTABLISHED")] Established = 3,
    /// <summary>
    /// These aliases are not in declaration order. ChannelExists equals WaitingForListener (2) and
    /// ChannelListening equals WaitingForAnnouncer (1), so ChannelListening travels as 1.
    /// </summary>
    [pbr::OriginalName("CHANNEL_STATE_DISCONNECTED", PreferredAlias = false)] ChannelEmpty = Disconnected,
    [pbr::OriginalName("CHANNEL_STATE_WAITING_FOR_LISTENER", PreferredAlias = false)] ChannelExists = WaitingForListener,
    [pbr::OriginalName("CHANNEL_STATE_WAITING_FOR_ANNOUNCER", PreferredAlias = false)] ChannelListening = WaitingForAnnouncer,
    [pbr::OriginalName("CHANNEL_STATE_ESTABLISHED", PreferredAlias = false)] ChannelInProgress = Established,
  }

  public enum TemplateAreaType {
    [pbr::OriginalName("TEMPLATE_AREA_TYPE_TRACKING")] Tracking = 0,
    [pbr::OriginalName("TEMPLATE_AREA_TYPE_EXPOSURE")] Exposure = 1,
    [pbr::OriginalName("TEMPLATE_AREA_TYPE_FOCUS")] Focus = 2,
    [pbr::OriginalName("TEMPLATE_AREA_TYPE_CONDITION")] Condition = 3,
    /// <summary>
    /// The T_ names duplicate values 0 to 3, so Enum.ToString on such a value may yield either
    /// name.
    /// </summary>
    [pbr::OriginalName("TEMPLATE_AREA_TYPE_TRACKING", PreferredAlias = false)] T_TrackingArea = Tracking,
    [pbr::OriginalName("TEMPLATE_AREA_TYPE_EXPOSURE", PreferredAlias = false)] T_ExposureArea = Exposure,
    [pbr::OriginalName("TEMPLATE_AREA_TYPE_FOCUS", PreferredAlias = false)] T_FocusArea = Focus,
    [pbr::OriginalName("TEMPLATE_AREA_TYPE_CONDITION", PreferredAlias = false)] T_ConditionArea = Condition,
  }

  #endregion

}

#endregion Designer generated code
