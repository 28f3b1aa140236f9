namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Views.OfflineInstrument
{
    using System.Windows;
    using System.Windows.Controls;

    using Microsoft.Win32;

    using ViewModels;

    /// <summary>
    /// An instance of this interface represents a MVVM-View.
    /// </summary>
    public partial class MainView : UserControl
    {
        #region Constructors

        /// <summary>
        /// Executes a constructor.
        /// </summary>
        /// <param name="viewModel">Corresponding ViewModel instance.</param>
        public MainView(OfflineInstrumentViewModel viewModel)
        {
            // This view is only resolved in offline mode, since the module registers the offline
            // instrument task only then.
            DataContext = viewModel;

            InitializeComponent();
        }
        #endregion

    }
}
