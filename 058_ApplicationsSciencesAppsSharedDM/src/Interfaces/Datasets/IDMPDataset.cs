namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Datasets
{
    public interface IDMPDataset : IDMPEntity
    {
        /// <summary>The name of the dataset's DMP activity type.</summary>
        string TypeName { get; }
        DMPEntityStatus Status { get; }
    }
}
