using System.Windows;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Windows
{
    /// <summary>
    /// Keeps a window's position and size between its showings; the application hands it in.
    /// </summary>
    public interface IWindowParametersService
    {
        void ConnectToWindow(Window window, bool restoreSize);

        void DisconnectFromWindow(Window window);
    }
}
