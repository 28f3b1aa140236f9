using Applications.SciencesAppsShared.Types.Enums;

namespace Applications.SciencesAppsShared.Types.Utilities
{
    /// <summary>
    /// Where each camera and optics input of a preset is offered to the user: on the ribbon, in the flap-out,
    /// or not at all.
    /// </summary>
    public class MicroscopeSettingsInputOptions
    {
        public PropertyInputPlacement CameraBinning { get; set; }

        public PropertyInputPlacement CameraReadout { get; set; }

        public PropertyInputPlacement CameraMode { get; set; }

        public PropertyInputPlacement CameraAlign { get; set; }

        public PropertyInputPlacement CameraFractions { get; set; }

        public PropertyInputPlacement OpticsProbeMode { get; set; }

        public PropertyInputPlacement OpticsDefocus { get; set; }
    }
}
