/*
 * Code-behind for a WPF user control; the constructor only runs InitializeComponent, which builds
 * the control from its XAML markup.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Offline;

/// <summary>
/// Interaction logic for DMPOfflineEntitiesUserControl.xaml
/// </summary>
public partial class DMPOfflineEntitiesUserControl : UserControl
{
    public DMPOfflineEntitiesUserControl()
    {
        InitializeComponent();
    }
}
