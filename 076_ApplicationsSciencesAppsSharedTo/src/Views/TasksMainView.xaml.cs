namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Views
{
    using System.Windows.Controls;

    using ViewModels;

    /// <summary>
    /// An instance of this interface represents a MVVM-View.
    /// </summary>
    public partial class TasksMainView : UserControl
    {
        /// <summary>
        /// Executes a constructor.
        /// </summary>
        /// <param name="viewModel">Corresponding ViewModel instance.</param>
        public TasksMainView(ToolsViewModel viewModel)
        {
            // The data context is set before InitializeComponent so bindings created while the
            // markup loads already see the view model.
            DataContext = viewModel;

            InitializeComponent();
        }
    }
}
