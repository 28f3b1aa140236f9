namespace Applications.SciencesAppsShared.Types.MicroscopeConfig
{
    /// <summary>
    /// Keys of the microscope settings kept per preset.
    /// </summary>
    public static partial class MicroscopeConfigPropertyKeys
    {
        public const string CameraName = nameof(CameraName);

        /// <summary>
        /// The beam diameter of a preset's optics, in metres.
        /// </summary>
        public const string OpticsBeamDiameter = nameof(OpticsBeamDiameter);
    }
}
