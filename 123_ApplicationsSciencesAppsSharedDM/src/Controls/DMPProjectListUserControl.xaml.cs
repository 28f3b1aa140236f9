/*
 * Code-behind for the project list view; it only loads the layout and bindings declared in its
 * XAML.
 */
using System.Windows.Controls;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Controls
{
	/// <summary>
	/// Interaction logic for DMPProjectListUserControl.xaml
	/// </summary>
	public partial class DMPProjectListUserControl : UserControl
	{
		public DMPProjectListUserControl()
		{
			InitializeComponent();
		}
	}
}
