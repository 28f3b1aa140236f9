using Applications.SciencesAppsShared.AutoFunctions.UserInterfaceWpf.ViewModels.OptimizeOpticsAutoFunction;

namespace Applications.SciencesAppsShared.AutoFunctions.UserInterfaceWpf.Views.OptimizeOpticsAutoFunction
{
    /// <summary>
    /// Interaction logic for OptionsRibbonGroupView.xaml
    /// </summary>
    public partial class OptionsRibbonGroupView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OptionsRibbonGroupView"/> class.
        /// </summary>
        /// <param name="viewModel">The optimize optics task view model.</param>
        public OptionsRibbonGroupView(OptimizeOpticsAutoFunctionTaskViewModel viewModel)
        {
            // Builds the visual tree from markup first, so named elements exist before any binding
            // is evaluated against the data context.
            InitializeComponent();

            // All bindings in this group resolve against the task view model passed in.
            DataContext = viewModel;
        }
    }
}
