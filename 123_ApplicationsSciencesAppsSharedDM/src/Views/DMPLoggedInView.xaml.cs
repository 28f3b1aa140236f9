/*
 * Logged-in user view whose view model arrives through the constructor, so the container supplies
 * the shared DMPLoggedInUserViewModel as the view's DataContext.
 */
namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Views
{
    using System.Windows.Controls;
    using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.ViewModels;

    public partial class DMPLoggedInView : UserControl
    {
        public DMPLoggedInView(DMPLoggedInUserViewModel viewModel)
        {
            this.DataContext = viewModel;
            this.InitializeComponent();
        }
    }
}
