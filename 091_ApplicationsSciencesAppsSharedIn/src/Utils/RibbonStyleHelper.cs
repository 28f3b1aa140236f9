using System;
using System.Windows;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Utils
{
    /// <summary>
    /// Gives the ribbon controls their templates under the application's theme.
    /// </summary>
    public static class RibbonStyleHelper
    {
        private static readonly Uri RibbonThemeUri = new Uri("/System.Windows.Controls.Ribbon;component/Themes/Generic.xaml", UriKind.Relative);

        /// <summary>
        /// Merges the WPF ribbon's own theme into the current application's resources, once.
        /// </summary>
        public static void LoadRibbonStyle()
        {
            var resources = Application.Current?.Resources;
            if (resources == null)
            {
                return;
            }

            foreach (var dictionary in resources.MergedDictionaries)
            {
                if (dictionary.Source == RibbonThemeUri)
                {
                    return;
                }
            }

            resources.MergedDictionaries.Insert(0, new ResourceDictionary { Source = RibbonThemeUri });
        }
    }
}
