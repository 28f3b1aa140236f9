namespace Applications.Tomography.BusinessLogic
{
    /// <summary>
    /// Gives the name of the preset that stands for a common preset.
    /// </summary>
    public interface IPresetModeManager
    {
        string GetPresetName(CommonPresetEnum preset);
    }
}
