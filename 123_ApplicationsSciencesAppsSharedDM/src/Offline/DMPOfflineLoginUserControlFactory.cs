/*
 * Factory that creates a new offline login user control on each call, passing the given data
 * context into it.
 */
using System.Windows.Controls;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Interfaces;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Offline
{
    public sealed class DMPOfflineLoginUserControlFactory : IDMPLoginUserControlFactory
    {
        public UserControl CreateLoginControl(object dataContext)
        {
            return new DMPOfflineLoginUserControl(dataContext);
        }
    }
}
