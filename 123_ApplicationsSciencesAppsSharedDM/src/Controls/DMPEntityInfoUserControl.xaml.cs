using System.Windows.Controls;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Controls
{
	/// <summary>
	/// Interaction logic for DMPEntityInfoUserControl.xaml
	/// </summary>
	public partial class DMPEntityInfoUserControl : UserControl
	{
		public DMPEntityInfoUserControl()
		{
			// Builds the element tree from the XAML, an empty Grid here.
			InitializeComponent();
		}
	}
}
