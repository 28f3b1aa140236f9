namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces
{
    /// <summary>
    /// The DMP service of the application: the acquisition run it keeps.
    /// </summary>
    public interface IDMPService
    {
        IDMPServiceAcquisitionRun AcquisitionRun { get; }
    }
}
