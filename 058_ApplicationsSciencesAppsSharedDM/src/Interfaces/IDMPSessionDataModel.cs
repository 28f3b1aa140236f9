namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces
{
    /// <summary>
    /// The DMP session that an application's session keeps.
    /// </summary>
    public interface IDMPSessionDataModel : IDMPSession
    {
    }
}
