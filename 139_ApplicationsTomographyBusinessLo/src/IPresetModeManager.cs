namespace Applications.Tomography.BusinessLogic
{
    /// <summary>
    /// Gives the name of the preset that stands for a common preset.
    /// </summary>
    public interface IPresetModeManager
    {
        string GetPresetName(CommonPresetEnum preset);

        /// <summary>The name that the user sees for the preset with the given name.</summary>
        string GetPresetDisplayName(string presetName);

        bool IsPresetAvailable(CommonPresetEnum preset);
    }
}
