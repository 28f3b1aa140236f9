/*
 * Code-behind that only loads the control's XAML markup through InitializeComponent.
 */
using System.Windows.Controls;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Controls
{
    public partial class DMPSessionUserControl : UserControl
    {
        public DMPSessionUserControl()
        {
            InitializeComponent();
        }
    }
}
