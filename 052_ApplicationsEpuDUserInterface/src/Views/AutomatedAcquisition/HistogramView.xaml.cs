/*
 * Histogram view for automated acquisition, bound to the view model passed into its constructor.
 */
using Applications.EpuD.UserInterface.ViewModels;

namespace Applications.EpuD.UserInterface.Views.AutomatedAcquisition
{
    public partial class HistogramView
    {
        public HistogramView(AutomatedAcquisitionViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
