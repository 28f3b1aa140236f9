namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Views.TEMUtils
{
    using InfrastructureWpf.UITestAutomation;
    using ViewModels;

    /// <summary>
    /// To manage user interaction.
    /// </summary>
    public partial class TaskItemView : TaskItemViewBase
    {
        /// <summary>
        /// Executes a constructor.
        /// </summary>
        /// <param name="viewModel">Corresponding ViewModel instance.</param>
        public TaskItemView(TemUtilsViewModel viewModel)
        {
            // The task item shares its view model type with the main view and ribbon group of the
            // installation utilities task.
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
