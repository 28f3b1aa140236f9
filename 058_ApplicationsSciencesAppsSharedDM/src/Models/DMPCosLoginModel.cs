using System;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Core.Shared.DMPProxies.Interfaces;
using Core.Shared.Utilities.Dispose;
using Rendario.Applications.Common.Logging;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Models
{
    /// <summary>
    /// Provides login functionality to DMP-COS.
    ///
    /// Even though the Advanced interface is also used in this class, the class should
    /// not implement IDMPLogin Advanced, because the Advanced functions are only available
    /// for a "connected" user, and it doesn't make sense to expose them without being connected.
    /// </summary>
    public sealed class DMPCosLoginModel : DisposableObjectBase, IDMPCosLoginModel, IDMPLoginModelEvents
    {
        private IDMPAuthentication DMPAuthentication { get; }
        private IDMPAuthenticationAdvanced DMPAuthenticationAdvanced { get; }

        public DMPCosLoginModel(IDMPAuthentication dmpAuthentication, IDMPAuthenticationAdvanced dmpAuthenticationAdvanced)
        {
            DMPAuthentication = dmpAuthentication;
            DMPAuthenticationAdvanced = dmpAuthenticationAdvanced;

            // Every handler added here is removed again when the dispose stack unwinds, so a
            // disposed model never receives token events.
            DisposeStack.Push(new DisposableAction(() => { dmpAuthentication.Events.GetAccessTokenSucceed += OnAccessTokenRefreshed; },
                                                   () => { dmpAuthentication.Events.GetAccessTokenSucceed -= OnAccessTokenRefreshed; }));

            DisposeStack.Push(new DisposableAction(() => { dmpAuthentication.Events.GetAccessTokenFailed += OnAccessTokenRefreshFailed; },
                                                   () => { dmpAuthentication.Events.GetAccessTokenFailed -= OnAccessTokenRefreshFailed; }));

            // Logout (if logged in) when the object becomes disposed - but the the object must be added to the
            // dispose stack first, otherwise any logout call would fail.
            DisposeStack.Push(new DisposableAction(() =>
            {
                // If the login was kept alive, make sure we logout when closing
                if (LoggedIn)
                {
                    // Runs the logout on a pool thread and blocks until it finishes, because a
                    // dispose action is synchronous. Completing the logout here means the earlier
                    // handlers are still attached when this entry unwinds.
                    Task.Run(async () => await LogoutAsync()).Wait();
                }

            }));
        }

        public event Action<(bool LoggedIn, string UserName)> LoggedInChanged;
        public event Action<string> LoginFailed;

        public bool LoggedIn { get; private set; }
        public string LoggedInForUser { get; private set; }
        public string AccessToken => DMPAuthentication.AccessToken;
        public string RefreshToken => DMPAuthenticationAdvanced.RefreshToken;
        public IDMPLoginModelEvents Events => this;

        public async Task<bool> LoginAsync(string userName, string password)
        {
            var accessTokenSucceed = await DMPAuthentication.LoginAsync(userName, password);

            if (accessTokenSucceed)
            {
                HandleLoggedIn(userName);
            }
            else
            {
                // A failed login leaves LoggedIn and LoggedInForUser as they were, so a user who
                // was already logged in stays logged in.
                HandleLoginFailed(userName);
            }

            return accessTokenSucceed;
        }

        Task IDMPLoginModel.LoginAsync(string userName, string password) => LoginAsync(userName, password);

        public async Task LogoutAsync()
        {
            // We expect this result to be always successful
            await DMPAuthentication.LogoutAsync();
            // The local state is cleared only after the remote logout completes. If that call
            // throws, LoggedIn stays true.
            HandleLoggedOut();
        }

        public async Task KeepLoginAliveAsync()
        {
            // The result arrives only through the GetAccessTokenSucceed and GetAccessTokenFailed
            // handlers, not through a return value.
            await DMPAuthentication.RefreshAsync();
        }

        private void HandleLoggedIn(string userName)
        {
            LoggedInForUser = userName;
            LoggedIn = true;
            Log.Developer1.Information("DMP user logged in");
            // The state is set before the event fires, so handlers that read LoggedIn or
            // LoggedInForUser see the new values.
            LoggedInChanged?.Invoke((true, LoggedInForUser));
        }

        private void HandleLoggedOut()
        {
            // An empty string, not null, marks "no user" and matches the value passed to the
            // event.
            LoggedInForUser = string.Empty;
            LoggedIn = false;
            Log.Developer1.Information("DMP user logged out");
            LoggedInChanged?.Invoke((false, string.Empty));
        }

        private void HandleLoginFailed(string userName)
        {
            LoginFailed?.Invoke(userName);
        }

        private void OnAccessTokenRefreshed(string accessToken)
        {
            // If we are not even logged in, do not do anything
            if (!LoggedIn)
            {
                return;
            }

            // If we are logged in, re-initialize the logged in state
            HandleLoggedIn(LoggedInForUser);
        }

        private void OnAccessTokenRefreshFailed(string errorMessage)
        {
            // If we failed to refresh the access token (more specifically - the refresh call returned a failed state), consider the user logged out
            Log.Developer1.Error(errorMessage);
            // Runs even when no user is logged in, so a failed refresh always raises
            // LoggedInChanged with (false, empty).
            HandleLoggedOut();
        }

        private static ILogMessage Log { get; } = new LogMessage(Constants.OriginatorId, typeof(DMPCosLoginModel));
    }
}
