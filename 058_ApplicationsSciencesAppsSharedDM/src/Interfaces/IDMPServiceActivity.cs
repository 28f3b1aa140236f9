namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces
{
    /// <summary>
    /// An activity that the DMP service keeps.
    /// </summary>
    public interface IDMPServiceActivity
    {
    }
}
