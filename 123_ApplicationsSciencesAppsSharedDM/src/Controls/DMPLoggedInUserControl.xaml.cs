/*
 * Code-behind for a XAML user control; all content and bindings come from the markup loaded by
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Interfaces;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Controls
{
    public partial class DMPLoggedInUserControl : UserControl
    {
        public DMPLoggedInUserControl()
        {
            InitializeComponent();
        }
    }
}
