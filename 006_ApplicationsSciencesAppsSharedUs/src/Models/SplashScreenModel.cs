using Applications.SciencesAppsShared.InfrastructureWpf.Windows;
using Applications.SciencesAppsShared.UserInterfaceWpf.Common.ViewModels;
using Applications.SciencesAppsShared.UserInterfaceWpf.Common.Views;
using System.Windows;
using System.Windows.Media;

namespace Applications.SciencesAppsShared.UserInterfaceWpf.Common.Models
{
    /// <summary>
    /// Provides the model of the splash window.
    /// </summary>
    public sealed class SplashScreen : IndependentWindow<SplashWindow>, ISplashScreen
    {
        #region Properties

        private ImageSource SplashImageSource { get; }
        /// <summary>
        /// This view model is handed to ShowWindow, and its Progress drives the progress bar
        /// binding.
        /// </summary>
        private SplashScreenViewModel SplashScreenViewModel { get; }

        #endregion

        #region Construction

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="mainWindow">The main window.</param>
        /// <param name="image">The image.</param>
        /// <param name="splashScreenViewModel">The splash screen view model.</param>
        public SplashScreen(Window mainWindow, ImageSource image, SplashScreenViewModel splashScreenViewModel) : base(mainWindow)
        {
            // The image is kept until ShowDialog assigns it. No null check is made, so a null
            // image leaves the image area blank.
            SplashImageSource = image;
            SplashScreenViewModel = splashScreenViewModel;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Shows the dialog.
        /// </summary>
        public void ShowDialog()
        {
            ShowWindow(SplashScreenViewModel);
            // SplashImage is a WPF element, so it may only be touched from the thread that owns
            // it. The source is therefore set through InvokeOnDispatcher, and only after
            // ShowWindow has received the view model.
            InvokeOnDispatcher(() => { Window.SplashImage.Source = SplashImageSource; });
        }

        /// <summary>
        /// Hides the splash window.
        /// </summary>
        public void HideDialog()
        {
            HideWindow();
        }

        #endregion
    }

    /// <summary>
    /// Provides an interface to the splash screen.
    /// </summary>
    public interface ISplashScreen
    {
        void ShowDialog();
        void HideDialog();
    }
}
