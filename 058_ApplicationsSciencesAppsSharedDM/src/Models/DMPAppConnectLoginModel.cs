using System;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using DmpLibraryAthenaAppConnect;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Models
{
    /// <summary>
    /// The DMP login through the App Connect sign-in window: the window signs the user in and hands over the tokens.
    /// A user name and password cannot log in here, so <see cref="LoginAsync"/> reports a failed login.
    /// </summary>
    public sealed class DMPAppConnectLoginModel : IDMPAppConnectLoginModel, IDMPLoginModelEvents
    {
        public event Action<(bool LoggedIn, string UserName)> LoggedInChanged;
        public event Action<string> LoginFailed;

        public ITokens Tokens { get; private set; }
        public bool LoggedIn => Tokens != null;
        public string LoggedInForUser { get; private set; } = string.Empty;
        public string AccessToken => Tokens?.AccessToken;
        public IDMPLoginModelEvents Events => this;

        public void Login(ITokens tokens)
        {
            Tokens = tokens;
            LoggedInChanged?.Invoke((LoggedIn, LoggedInForUser));
        }

        public void Logout()
        {
            Tokens = null;
            LoggedInChanged?.Invoke((false, string.Empty));
        }

        public void OnLoginFailed(string userName)
        {
            LoginFailed?.Invoke(userName);
        }

        public Task LoginAsync(string userName, string password)
        {
            OnLoginFailed(userName);
            return Task.CompletedTask;
        }

        public Task LogoutAsync()
        {
            Logout();
            return Task.CompletedTask;
        }
    }
}
