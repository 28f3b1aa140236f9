/*
 * Offline logout view model that also serves as a login view model.
 */
namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Interfaces
{
    public interface IDMPOfflineLogoutViewModel : IDMPLogoutViewModel, IDMPLoginViewModel
    {
        void HandleLogout();
    }
}
