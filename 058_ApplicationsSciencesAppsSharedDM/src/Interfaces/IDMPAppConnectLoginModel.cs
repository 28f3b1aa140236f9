using DmpLibraryAthenaAppConnect;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces
{
    /// <summary>
    /// The DMP login through the App Connect sign-in window, which hands over the user's tokens.
    /// </summary>
    public interface IDMPAppConnectLoginModel : IDMPLoginModel
    {
        ITokens Tokens { get; }
        void Login(ITokens tokens);
        void Logout();
        void OnLoginFailed(string userName);
    }
}
