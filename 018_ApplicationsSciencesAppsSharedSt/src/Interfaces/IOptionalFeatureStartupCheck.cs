namespace Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Interfaces
{
    /// <summary>
    /// A check of a feature the application can do without; it says whether a retry could help.
    /// </summary>
    public interface IOptionalFeatureStartupCheck : IStartupCheck
    {
        bool RetryNeeded { get; }
    }
}
