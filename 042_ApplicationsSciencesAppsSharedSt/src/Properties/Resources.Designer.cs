using System.Globalization;
using System.Resources;

namespace Applications.SciencesAppsShared.StartupChecks.UserInterfaceWpf.Properties
{
    /// <summary>
    /// The strings of Resources.resx.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new ResourceManager("Applications.SciencesAppsShared.StartupChecks.UserInterfaceWpf.Properties.Resources", typeof(Resources).Assembly));

        internal static CultureInfo Culture { get; set; }

        internal static string RootStoragePathLabelText => ResourceManager.GetString(nameof(RootStoragePathLabelText), Culture);
    }
}
