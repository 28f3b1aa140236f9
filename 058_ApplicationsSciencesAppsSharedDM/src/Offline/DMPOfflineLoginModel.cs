/*
 * Keeps the offline login state in three properties that LoginAsync and LogoutAsync set together,
 * then reports each change through LoggedInChanged, which callers reach via Events. Both methods
 * do their work synchronously and return an already completed task.
 */
using System;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Rendario.Applications.Common.Logging;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Offline
{
    /// <summary>
    /// The DMP login of an offline application, over the simulated DMP: any user with a name logs in, with the name
    /// as access token; a login without a user name fails.
    /// </summary>
    public sealed class DMPOfflineLoginModel : IDMPLoginModel, IDMPLoginModelEvents
    {
        private static ILogMessage Log { get; } = new LogMessage(Constants.OriginatorId, typeof(DMPOfflineLoginModel));

        public event Action<(bool LoggedIn, string UserName)> LoggedInChanged;
        public event Action<string> LoginFailed;

        public bool LoggedIn { get; private set; }
        public string LoggedInForUser { get; private set; } = string.Empty;
        public string AccessToken { get; private set; }
        public IDMPLoginModelEvents Events => this;

        public Task LoginAsync(string userName, string password)
        {
            // Null, empty or whitespace-only names fail: LoginFailed receives the raw name and no
            // state changes.
            if (string.IsNullOrWhiteSpace(userName))
            {
                LoginFailed?.Invoke(userName);
                return Task.CompletedTask;
            }

            // State is set before the event fires, so handlers that read LoggedIn or AccessToken
            // see the new login. The password is never read.
            LoggedInForUser = userName;
            AccessToken = userName;
            LoggedIn = true;
            Log.Developer1.Information("DMP user logged in (offline)");
            LoggedInChanged?.Invoke((true, userName));
            return Task.CompletedTask;
        }

        public Task LogoutAsync()
        {
            // Logout needs no prior login and still raises LoggedInChanged with false and an empty
            // name.
            LoggedInForUser = string.Empty;
            AccessToken = null;
            LoggedIn = false;
            Log.Developer1.Information("DMP user logged out (offline)");
            LoggedInChanged?.Invoke((false, string.Empty));
            return Task.CompletedTask;
        }
    }
}
