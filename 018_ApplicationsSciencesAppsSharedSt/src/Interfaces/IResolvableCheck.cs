namespace Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Interfaces
{
    /// <summary>
    /// A check whose failure the user can clear with Reset.
    /// </summary>
    public interface IResolvableCheck : IStartupCheck
    {
        ResultDescription Result { get; }

        void Resolve();
    }
}
