/*
 * Batch setup image information view, using the given view model as its data context.
 */
using Applications.EpuD.UserInterface.ViewModels;

namespace Applications.EpuD.UserInterface.Views.BatchSetup
{
    public partial class ImageInfoView
    {
        public ImageInfoView(BatchSetupViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
