namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Views.SystemInfo
{
    using System.Windows.Controls;

    using ViewModels;

    /// <summary>
    /// An instance of this interface represents a Main-View for Info.
    /// </summary>
    public partial class MainView : UserControl
    {
        /// <summary>
        /// Executes a constructor.
        /// </summary>
        /// <param name="viewModel">Corresponding ViewModel instance.</param>
        public MainView(SystemInfoViewModel viewModel)
        {
            // The view model is set before InitializeComponent so markup bindings resolve while
            // the system information view loads.
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
