/*
 * Code-behind for the project list control; the constructor only loads its markup.
 */
using System.Windows.Controls;
using System.Windows;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Offline
{
    /// <summary>
    /// Interaction logic for DMPOfflineProjectListUserControl.xaml
    /// </summary>
    public partial class DMPOfflineProjectListUserControl : UserControl
    {
        public DMPOfflineProjectListUserControl()
        {
            InitializeComponent();
        }
    }
}
