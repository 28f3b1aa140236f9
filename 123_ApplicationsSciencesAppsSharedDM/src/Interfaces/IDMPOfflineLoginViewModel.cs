/*
 * Offline login state with an editable user name, logging-in and logged-in flags, a nullable
 * success flag and a login control factory.
 */
namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Interfaces
{
    public interface IDMPOfflineLoginViewModel : IDMPLoginViewModel
    {
        string UserName { get; set; }

        bool LoggedIn { get; }

        bool LoggingIn { get; }

        IDMPLoginUserControlFactory DMPLoginUserControlFactory { get; }

        bool? LoginSuccessful { get; set; }
    }
}
