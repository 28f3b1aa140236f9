using UnifiedUI.Controls;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Offline
{
    /// <summary>
    /// The offline dataset selection dialog: projects, the path and items of the selected entity, and its details.
    /// </summary>
    public partial class DMPOfflineDataSelectionDialog : UUIModal
    {
        public DMPOfflineDataSelectionDialog()
        {
            InitializeComponent();
        }
    }
}
