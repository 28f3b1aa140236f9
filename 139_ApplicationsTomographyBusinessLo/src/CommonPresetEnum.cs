namespace Applications.Tomography.BusinessLogic
{
    /// <summary>
    /// The presets that the tomography steps name.
    /// </summary>
    public enum CommonPresetEnum
    {
        Eucentric,
        Exposure
    }
}
