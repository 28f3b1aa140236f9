namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Views.SystemInfo
{
    using InfrastructureWpf.UITestAutomation;
    using ViewModels;

    /// <summary>
    /// To represent info view.
    /// </summary>
    public partial class TaskItemView : TaskItemViewBase
    {
        /// <summary>
        /// Executes a constructor.
        /// </summary>
        /// <param name="viewModel">Corresponding ViewModel instance.</param>
        public TaskItemView(SystemInfoViewModel viewModel)
        {
            // The data context is set first so the bindings created by InitializeComponent resolve
            // against the view model at once.
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
