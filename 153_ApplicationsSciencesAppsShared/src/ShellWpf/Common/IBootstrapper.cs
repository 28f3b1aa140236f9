namespace Applications.SciencesAppsShared.ShellWpf.Common
{
    /// <summary>
    /// Starts an application's container, modules and shell before the application runs, and
    /// shuts them down after it has ended.
    /// </summary>
    public interface IBootstrapper
    {
        void Run();

        void Shutdown();
    }
}
