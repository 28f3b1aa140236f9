namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces
{
    /// <summary>
    /// An acquisition run that the DMP service keeps.
    /// </summary>
    public interface IDMPServiceAcquisitionRun
    {
        IDMPServiceAcquisitionRunEvents Events { get; }
    }
}
