namespace Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Interfaces
{
    /// <summary>
    /// A check of the application and its surroundings rather than of the instrument.
    /// </summary>
    public interface IApplicationCheck : IStartupCheck
    {
    }
}
