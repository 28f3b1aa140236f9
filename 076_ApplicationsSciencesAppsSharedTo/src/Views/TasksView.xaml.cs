namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Views
{
    using ViewModels;

    /// <summary>
    /// An instance of this interface represents a MVVM-View.
    /// </summary>
    public partial class TasksView
    {
        /// <summary>
        /// Executes a constructor.
        /// </summary>
        /// <param name="viewModel">Corresponding ViewModel instance.</param>
        public TasksView(ToolsViewModel viewModel)
        {
            // Setting the data context before InitializeComponent lets the bindings made in the
            // markup resolve against the view model at once.
            DataContext = viewModel;

            InitializeComponent();
        }
    }
}
