using System.Windows;

namespace Applications.SciencesAppsShared.ShellWpf.Common
{
    /// <summary>
    /// The shell's main window, with the application's title; the modules fill its content through their regions.
    /// </summary>
    public class ShellWindow : Window, IShellWindow
    {
    }
}
