namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Views.SimulationImages
{
    using System.Windows.Controls;

    using ViewModels;

    /// <summary>
    /// An instance of this interface represents a Main-View for simulation images.
    /// </summary>
    public partial class MainView : UserControl
    {
        /// <summary>
        /// Executes a constructor.
        /// </summary>
        /// <param name="viewModel">Corresponding ViewModel instance.</param>
        public MainView(SimulationImagesTaskViewModel viewModel)
        {
            // This view is only resolved when the simulation images task was registered, which
            // happens only in simulation mode.
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
