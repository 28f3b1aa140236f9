/*
 * Lists the inference endpoints as enum members. The System.ComponentModel Description attribute
 * on each member carries the server path, so a path is read from the attribute and never from the
 * member name. Editing a string changes an endpoint; renaming a member does not.
 */
using System.ComponentModel;

namespace MLWS.Models
{
    /// <summary>
    /// Inference endpoints of the server; each member's description is its path.
    /// </summary>
    public enum ApiEnum
    {
        [Description("/api/v1/models")]
        AvailableModels,

        [Description("/api/v1/devices")]
        AvailableDevices,

        /// <summary>
        /// Its path extends the AvailableDevices path by one segment, yet it is a separate
        /// endpoint.
        /// </summary>
        [Description("/api/v1/devices/promoted")]
        AvailablePromotedDevices,

        [Description("/api/v1/logs")]
        Logs,

        [Description("/api/v1/deviceline-roi")]
        DeviceLineRoi,

        [Description("/api/v1/aal")]
        AAL,

        [Description("/api/v1/autotem-deviceline")]
        AutoTemDeviceLine,

        [Description("/api/v1/lamella-pose")]
        LamellaPose,

        /// <summary>
        /// Each half-moon variant has its own path beside the plain one.
        /// </summary>
        [Description("/api/v1/half-moon-lamella-pose")]
        HalfMoonLamellaPose,

        [Description("/api/v1/thin-window-line")]
        ThinWindowLine,

        [Description("/api/v1/half-moon-thin-window-line")]
        HalfMoonThinWindowLine,

        [Description("/api/v1/metrocal")]
        Metrocal,

        [Description("/api/v1/generic-device")]
        GenericDevice,

        [Description("/api/v1/generic-device-anchors")]
        GenericDeviceAnchors,

        [Description("/api/v1/aza")]
        AZA,

        [Description("/api/v1/planar-3dnand-thin-window")]
        Planar3DNandThinWindow,

        [Description("/api/v1/half-moon-finger-pose")]
        HalfMoonFingerPose,

        [Description("/api/v1/fiducial-e177")]
        FiducialE177
    }
}
