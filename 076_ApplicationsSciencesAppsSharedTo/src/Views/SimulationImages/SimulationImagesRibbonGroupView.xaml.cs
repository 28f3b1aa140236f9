namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Views.SimulationImages
{
    using System.Windows.Controls.Ribbon;
    using ViewModels;

    /// <summary>
    /// An instance of this interface represents the Control-Ribbon for the simulation images.
    /// </summary>
    public partial class SimulationImagesRibbonGroupView
    {
        /// <summary>
        /// Executes a constructor.
        /// </summary>
        /// <param name="viewModel">Corresponding ViewModel instance.</param>
        public SimulationImagesRibbonGroupView(SimulationImagesTaskViewModel viewModel)
        {
            // This ribbon group is only placed in the ribbon when the application or the
            // microscope runs in simulation.
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
