/*
 * Code-behind for a WPF user control; constructing it only loads the layout defined in its XAML.
 */
using System.Windows.Controls;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Controls
{
    /// <summary>
    /// Interaction logic for DMPDataSelectionUserControl.xaml
    /// </summary>
    public partial class DMPDataSelectionUserControl : UserControl
    {
        public DMPDataSelectionUserControl()
        {
            this.InitializeComponent();
        }
    }
}
