/*
 * Batch setup histogram view, bound to the batch setup view model it is constructed with.
 */
using Applications.EpuD.UserInterface.ViewModels;

namespace Applications.EpuD.UserInterface.Views.BatchSetup
{
    public partial class HistogramView
    {
        public HistogramView(BatchSetupViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
