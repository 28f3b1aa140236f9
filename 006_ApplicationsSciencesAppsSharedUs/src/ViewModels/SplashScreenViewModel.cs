using Prism.Mvvm;

namespace Applications.SciencesAppsShared.UserInterfaceWpf.Common.ViewModels
{
    /// <summary>
    /// Provides the properties for the splash window.
    /// </summary>
    public class SplashScreenViewModel : BindableBase
    {
        #region Attributes

        private int progress;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the progress.
        /// </summary>
        public int Progress
        {
            get { return progress;  }
            // SetProperty raises PropertyChanged only when the value changes, which updates the
            // progress bar's Value binding. No range check is made here.
            set { SetProperty(ref progress, value); }
        }

        #endregion
    }
}
