/*
 * Code-behind for the thumbnail control; the constructor only loads its markup.
 */
using System.Windows.Controls;
using System.Windows;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Offline
{
    /// <summary>
    /// Interaction logic for DMPOfflineThumbnailUserControl.xaml
    /// </summary>
    public partial class DMPOfflineThumbnailUserControl : UserControl
    {
        public DMPOfflineThumbnailUserControl()
        {
            InitializeComponent();
        }
    }
}
