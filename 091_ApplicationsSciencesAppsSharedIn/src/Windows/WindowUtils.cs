using System.Linq;
using System.Windows;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Windows
{
    public static class WindowUtils
    {
        /// <summary>
        /// The application's window whose data context is a view model of that type; null when none is open.
        /// </summary>
        public static Window GetWindowViaViewModel<T>()
        {
            return Application.Current?.Windows.OfType<Window>().FirstOrDefault(window => window.DataContext is T);
        }
    }
}
