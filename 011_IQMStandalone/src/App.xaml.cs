using UnifiedUI.Theme;
using UnifiedUI.Theme.Palettes;
using System.Windows;

namespace IQM_Standalone
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App: Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            // Call the base first so the normal startup, including opening the window named in
            // StartupUri, runs before the theme is loaded into this application.
            base.OnStartup(e);
            
            // Loads UUI Style from our library on Application Startup
            UnifiedUIStyle.LoadStyle(this, UnifiedUIPalettes.SpaceGrayLight);
            
        }
    }
}
