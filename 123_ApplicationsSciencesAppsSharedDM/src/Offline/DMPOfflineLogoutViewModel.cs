/*
 * Logs out through the login model when asked and blocks the calling thread with Wait until the
 * logout task completes. Title and Content are plain settable properties.
 */
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Interfaces;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Offline
{
    public sealed class DMPOfflineLogoutViewModel : IDMPOfflineLogoutViewModel
    {
        private readonly IDMPLoginModel _dmpLoginModel;

        public DMPOfflineLogoutViewModel(IDMPLoginModel dmpLoginModel)
        {
            _dmpLoginModel = dmpLoginModel;
        }

        public string Title { get; set; }

        public object Content { get; set; }

        public void HandleLogout()
        {
            _dmpLoginModel.LogoutAsync().Wait();
        }
    }
}
