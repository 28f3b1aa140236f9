/*
 * Code-behind for a modal dialog; constructing it only loads its XAML layout.
 */
using UnifiedUI.Controls;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Dialogs
{
    public partial class DMPAddDatasetDialog : UUIModal
    {
        public DMPAddDatasetDialog()
        {
            InitializeComponent();
        }
    }
}
