using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.Types
{
    /// <summary>
    /// The phase plate's settings by preset, on top of the general configuration repository.
    /// </summary>
    public interface IPhasePlateConfigRepository : IConfigRepository
    {
        PhasePlateSettings GetSettingsForPreset(string presetName);
    }
}
