using System.Windows.Controls;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Controls
{
	/// <summary>
	/// Interaction logic for DMPThumbnailUserControl.xaml
	/// </summary>
	public partial class DMPThumbnailUserControl : UserControl
	{
		public DMPThumbnailUserControl()
		{
			// Builds the thumbnail view from its XAML, which is an empty Grid.
			InitializeComponent();
		}
	}
}
