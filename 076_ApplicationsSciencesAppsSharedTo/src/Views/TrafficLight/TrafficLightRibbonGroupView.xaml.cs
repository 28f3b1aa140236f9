namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Views.TrafficLight
{
    using System.Windows.Controls.Ribbon;
    using ViewModels;

    /// <summary>
    /// An instance of this interface represents a MVVM-View.
    /// </summary>
    public partial class TrafficLightRibbonGroupView
    {
        /// <summary>
        /// Executes a constructor.
        /// </summary>
        /// <param name="viewModel">Corresponding ViewModel instance.</param>
        public TrafficLightRibbonGroupView(ToolsTabTrafficLightViewModel viewModel)
        {
            // The ribbon group binds to the same view model type as the traffic light task's main
            // view and task item.
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
