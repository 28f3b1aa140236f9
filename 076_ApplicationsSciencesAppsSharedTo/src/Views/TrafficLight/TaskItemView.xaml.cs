namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Views.TrafficLight
{
    using InfrastructureWpf.UITestAutomation;
    using ViewModels;

    /// <summary>
    /// An instance of this interface represents a Task-Item view for Traffic Light (Simulation) view.
    /// </summary>   
    public partial class TaskItemView : TaskItemViewBase
    {
        /// <summary>
        /// Executes a constructor.
        /// </summary>
        /// <param name="viewModel">Corresponding ViewModel instance.</param>
        public TaskItemView(ToolsTabTrafficLightViewModel viewModel)
        {
            // The view model is assigned before InitializeComponent so bindings declared in the
            // markup resolve while the task item loads.
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
