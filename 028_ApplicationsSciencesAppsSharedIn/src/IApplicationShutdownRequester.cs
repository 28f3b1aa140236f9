namespace Applications.SciencesAppsShared.Infrastructure.Common
{
    /// <summary>The contract of <see cref="ApplicationShutdownRequester"/>, as its callers use it.</summary>
    public interface IApplicationShutdownRequester
    {
        event EventHandler ShutdownRequested;
        void RequestApplicationShutdown();
    }
}
