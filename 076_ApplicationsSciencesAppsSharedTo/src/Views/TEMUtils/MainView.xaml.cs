namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Views.TEMUtils
{
    using System.Windows.Controls;

    using ViewModels;

    /// <summary>
    /// An instance of this interface represents a Main-View for temutils.
    /// </summary>
    public partial class MainView : UserControl
    {
        /// <summary>
        /// Executes a constructor.
        /// </summary>
        /// <param name="viewModel">Corresponding ViewModel instance.</param>
        public MainView(TemUtilsViewModel viewModel)
        {
            // The view model is assigned before InitializeComponent so bindings in the markup
            // resolve against it while loading.
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
