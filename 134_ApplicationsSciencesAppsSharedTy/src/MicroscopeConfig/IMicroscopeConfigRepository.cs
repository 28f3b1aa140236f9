namespace Applications.SciencesAppsShared.Types.MicroscopeConfig
{
    /// <summary>
    /// Microscope settings kept per preset.
    /// </summary>
    public interface IMicroscopeConfigRepository : IConfigRepository
    {
        string GetCurrentPreset();
    }
}
