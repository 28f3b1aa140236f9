namespace Applications.SciencesAppsShared.ShellWpf.Common
{
    /// <summary>
    /// The shell's main window, as the bootstrapper uses it.
    /// </summary>
    public interface IShellWindow
    {
        string Title { get; set; }

        void Show();
    }
}
