using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using RegionManager = Prism.Regions.Wpf.RegionManager;

namespace Applications.SciencesAppsShared.ShellWpf.Common
{
    /// <summary>
    /// The shell's main window, with the application's title; the modules fill its content through their regions.
    /// </summary>
    public class ShellWindow : Window, IShellWindow
    {
        /// <summary>
        /// The shell's regions in their plainest form: the modules' ribbon tabs on top (TopRegion), below them the traffic
        /// light and the DMP login, then the task list (LeftRegion) beside the task's main view (MiddleRegion).
        /// </summary>
        public ShellWindow()
        {
            var layout = new DockPanel();
            var statusBar = new DockPanel();
            AddRegion(layout, new Ribbon(), "TopRegion", Dock.Top);
            DockPanel.SetDock(statusBar, Dock.Top);
            layout.Children.Add(statusBar);
            AddRegion(statusBar, new ContentControl(), "TrafficLightRegion", Dock.Left);
            AddRegion(statusBar, new ContentControl(), nameof(RegionNameConstants.RegionNames.DMPLoginRegion), Dock.Right);
            AddRegion(layout, new ContentControl(), "LeftRegion", Dock.Left);
            AddRegion(layout, new ContentControl(), "MiddleRegion", Dock.Left);
            Content = layout;
        }

        private static void AddRegion(DockPanel panel, FrameworkElement host, string regionName, Dock dock)
        {
            DockPanel.SetDock(host, dock);
            panel.Children.Add(host);
            RegionManager.SetRegionName(host, regionName);
        }
    }
}
