namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Views.TEMUtils
{
    using ViewModels;
    using System.Windows.Controls.Ribbon;

    /// <summary>
    /// Interaction logic for TemUtilsRibbonGroupView.xaml
    /// </summary>
    public partial class TemUtilsRibbonGroupView
    {
        /// <summary>
        /// Executes a constructor.
        /// </summary>
        /// <param name="viewModel">Corresponding ViewModel instance.</param>
        public TemUtilsRibbonGroupView(TemUtilsViewModel viewModel)
        {
            // The ribbon group shares TemUtilsViewModel with the task's main view, so all three
            // views bind to one view model type.
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
