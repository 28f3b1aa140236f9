namespace Applications.SciencesAppsShared.GridAtlas.Tasks
{
    /// <summary>
    /// Why a cartridge load failed; None when it did not.
    /// </summary>
    public enum FailureTypeEnum
    {
        None,
        Error
    }
}
