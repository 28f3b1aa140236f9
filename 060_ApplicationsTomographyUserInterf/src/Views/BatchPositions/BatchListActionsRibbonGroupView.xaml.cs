/*
 * Code-behind for a ribbon group view that uses the position definition main view model as its
 * data context.
 */
using Applications.Tomography.UserInterfaceWpf.ViewModels.PositionDefinition;

namespace Applications.Tomography.UserInterfaceWpf.Views.BatchPositions
{
    /// <summary>
    /// Interaction logic for BatchListActionsRibbonGroupView
    /// </summary>
    public partial class BatchListActionsRibbonGroupView
    {
        public BatchListActionsRibbonGroupView(IPositionDefinitionMainViewModel viewModel)
        {
            InitializeComponent();

            // Set after InitializeComponent, so bindings resolve once the context arrives.
            DataContext = viewModel;
        }
    }
}
