using System.Windows.Controls;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Controls
{
	/// <summary>
	/// Interaction logic for DMPEntitiesUserControl.xaml
	/// </summary>
	public partial class DMPEntitiesUserControl : UserControl
	{
		public DMPEntitiesUserControl()
		{
			// Loads the XAML markup; the layout is just an empty Grid.
			InitializeComponent();
		}
	}
}
