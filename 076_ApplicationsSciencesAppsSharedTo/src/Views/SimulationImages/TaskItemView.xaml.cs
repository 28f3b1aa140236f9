namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Views.SimulationImages
{
    using InfrastructureWpf.UITestAutomation;
    using ViewModels;

    /// <summary>
    /// An instance of this interface represents the pane for simulation images.
    /// </summary>   
    public partial class TaskItemView : TaskItemViewBase
    {
        /// <summary>
        /// Executes a constructor.
        /// </summary>
        /// <param name="viewModel">Corresponding ViewModel instance.</param>
        public TaskItemView(SimulationImagesTaskViewModel viewModel)
        {
            // This task item is only shown in simulation mode, because the module skips the whole
            // task outside it.
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
