/*
 * Login view code-behind that builds its XAML-defined layout and then binds it to the view model
 * its creator passes in.
 */
using System.Windows.Controls;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Controls
{
	/// <summary>
	/// Interaction logic for DMPLoginUserControl.xaml
	/// </summary>
	public partial class DMPLoginUserControl : UserControl
	{
		public DMPLoginUserControl(ViewModelBase dataContext)
		{
			InitializeComponent();

			DataContext = dataContext;
		}
	}
}
