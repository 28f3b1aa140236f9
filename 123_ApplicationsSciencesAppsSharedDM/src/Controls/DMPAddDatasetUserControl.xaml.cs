/*
 * Code-behind for a WPF user control that adds no behaviour of its own beyond loading its
 * XAML-defined layout.
 */
namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Controls
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for DMPAddDatasetUserControl.xaml
    /// </summary>
    public partial class DMPAddDatasetUserControl : UserControl
    {
        public DMPAddDatasetUserControl()
        {
            this.InitializeComponent();
        }
    }
}
