namespace Applications.SciencesAppsShared.Types.MicroscopeConfig
{
    /// <summary>
    /// Keys of the camera settings that the general TEM camera models read and write.
    /// </summary>
    public static partial class MicroscopeConfigPropertyKeys
    {
        public const string CameraBinning = nameof(CameraBinning);
        public const string CameraBinningX = nameof(CameraBinningX);
        public const string ReadoutArea = nameof(ReadoutArea);
        public const string FixedReadoutArea = nameof(FixedReadoutArea);
        public const string CetaNoiseReductionEnabled = nameof(CetaNoiseReductionEnabled);
        public const string CetaFramesSummed = nameof(CetaFramesSummed);
    }
}
