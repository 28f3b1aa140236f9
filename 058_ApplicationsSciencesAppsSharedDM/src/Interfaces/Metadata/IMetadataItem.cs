namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Metadata
{
    /// <summary>
    /// One item of an image's acquisition metadata.
    /// </summary>
    public interface IMetadataItem
    {
    }
}
