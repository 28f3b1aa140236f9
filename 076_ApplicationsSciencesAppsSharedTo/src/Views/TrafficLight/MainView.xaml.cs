namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Views.TrafficLight
{
    using System.Windows;
    using ViewModels;
    using System.Windows.Controls;

    /// <summary>
    /// An instance of this interface represents a Main-View for Traffic Light (Simulation) view.
    /// </summary>
    public partial class MainView : UserControl
    {

        /// <summary>
        /// Executes a constructor.
        /// </summary>
        /// <param name="viewModel">Corresponding ViewModel instance.</param>
        public MainView(ToolsTabTrafficLightViewModel viewModel)
        {
            // The same ToolsTabTrafficLightViewModel type backs the main view, the task item and
            // the ribbon group of the traffic light task.
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
