/*
 * Login control that loads its markup, then takes the given object as its DataContext so its
 * bindings resolve against it.
 */
using System.Windows;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Offline
{
    /// <summary>
    /// Interaction logic for DMPOfflineLoginUserControl.xaml
    /// </summary>
    public partial class DMPOfflineLoginUserControl
    {
        public DMPOfflineLoginUserControl(object dataContext)
        {
            InitializeComponent();

            DataContext = dataContext;
        }
    }
}
