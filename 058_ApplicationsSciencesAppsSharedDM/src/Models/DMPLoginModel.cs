/*
 * Tracks the DMP login state on top of an authentication proxy and reports changes through two
 * events. Logging in or out goes through the proxy first, and only then updates LoggedIn and
 * LoggedInForUser and raises LoggedInChanged. Token refresh results from the proxy come back in
 * through two handlers subscribed in the constructor. The access and refresh tokens are not stored
 * here; they are read from the proxies on every access.
 */
using System;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Core.Shared.DMPProxies.Interfaces;
using Core.Shared.Utilities.Dispose;
using Rendario.Applications.Common.Logging;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Models
{
    public sealed class DMPLoginModel :
        DisposableObjectBase,
        IDMPLoginModel,
        IDMPLoginModelEvents
    {
        /// <summary>Logger.</summary>
        private static ILogMessage Log { get; } = new LogMessage(Constants.OriginatorId, typeof(DMPLoginModel));

        /// <summary>DMP login model events.</summary>
        public event Action<(bool LoggedIn, string UserName)> LoggedInChanged;

        /// <summary>DMP failed login model events.</summary>
        public event Action<string> LoginFailed;

        /// <summary>Gets the dmp authentication proxy.</summary>
        private IDMPAuthentication DMPAuthentication { get; }

        /// <summary>Gets the dmp authentication advanced proxy</summary>
        private IDMPAuthenticationAdvanced DMPAuthenticationAdvanced { get; }

        /// <summary>Gets a value indicating whether we're logged in to the DMP.</summary>
        public bool LoggedIn { get; private set; }

        /// <summary>Gets the user name for which we're logged in to the DMP.</summary>
        public string LoggedInForUser { get; private set; }

        /// <summary>Gets the access token for the DMP.</summary>
        public string AccessToken => DMPAuthentication.AccessToken;

        /// <summary>Gets the refresh token for the DMP.</summary>
        public string RefreshToken => DMPAuthenticationAdvanced.RefreshToken;

        /// <summary>Gets the events of <see cref="IDMPLoginModel"/>.</summary>
        public IDMPLoginModelEvents Events => this;

        /// <summary>
        /// Each event subscription is pushed onto DisposeStack together with the lambda that
        /// removes the same handler from the same proxy event.
        /// </summary>
        public DMPLoginModel(IDMPAuthentication dmpAuthentication, IDMPAuthenticationAdvanced dmpAuthenticationAdvanced)
        {
            DMPAuthentication = dmpAuthentication;
            DMPAuthenticationAdvanced = dmpAuthenticationAdvanced;

            DisposeStack.Push(new DisposableAction(
                () =>
                {
                    dmpAuthentication.Events.GetAccessTokenSucceed += OnAccessTokenRefreshed;
                },
                () =>
                {
                    dmpAuthentication.Events.GetAccessTokenSucceed -= OnAccessTokenRefreshed;
                })
            );
            DisposeStack.Push(new DisposableAction(
                () =>
                {
                    dmpAuthentication.Events.GetAccessTokenFailed += OnAccessTokenRefreshFailed;
                },
                () =>
                {
                    dmpAuthentication.Events.GetAccessTokenFailed -= OnAccessTokenRefreshFailed;
                })
            );
            // If the user is still logged in, this logs out through the proxy and blocks until
            // that finishes, so LoggedInChanged is raised with false before the action returns.
            DisposeStack.Push(new DisposableAction(
                () =>
                {
                    if (LoggedIn)
                    {
                        Task.Run(async () => await LogoutAsync()).Wait();
                    }
                })
            );
        }

        /// <summary>
        /// A false result from the proxy leaves LoggedIn and LoggedInForUser as they were and only
        /// raises LoginFailed with the user name. An exception from the proxy propagates and raises
        /// neither event.
        /// </summary>
        public async Task LoginAsync(string userName, string password)
        {
            if (await DMPAuthentication.LoginAsync(userName, password))
            {
                HandleLoggedIn(userName);
            }
            else
            {
                HandleLoginFailed(userName);
            }
        }

        /// <summary>
        /// State is cleared only after the proxy logout completes; if the proxy throws, LoggedIn
        /// stays true.
        /// </summary>
        public async Task LogoutAsync()
        {
            await DMPAuthentication.LogoutAsync();

            HandleLoggedOut();
        }

        /// <summary>
        /// Does not change LoggedIn itself; the login state changes only through the login, logout
        /// and token event handlers.
        /// </summary>
        public async Task KeepLoginAliveAsync()
        {
            await DMPAuthentication.RefreshAsync();
        }

        private void HandleLoggedIn(string userName)
        {
            // State is set before the event is raised, so handlers that read LoggedIn or
            // LoggedInForUser see the new values.
            LoggedInForUser = userName;
            LoggedIn = true;

            Log.Developer1.Information("DMP user logged in");

            LoggedInChanged?.Invoke((true, LoggedInForUser));
        }

        private void HandleLoggedOut()
        {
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
            // A token refreshed while logged out is ignored. While logged in, the same user name
            // is announced again, so LoggedInChanged fires with true on every successful refresh.
            if ( ! LoggedIn)
            {
                return;
            }

            HandleLoggedIn(LoggedInForUser);
        }

        private void OnAccessTokenRefreshFailed(string errorMessage)
        {
            Log.Developer1.Error(errorMessage);

            // Any refresh failure logs the message and forces the logged-out state. This raises
            // LoggedInChanged with false even if no one was logged in.
            HandleLoggedOut();
        }
    }
}
