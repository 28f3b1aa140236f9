/*
 * Handles the result of the AppConnect login or logout window and turns it into calls on the
 * shared login model. The flag chosen at construction decides the path. A logout instance ignores
 * the window outcome and logs out. A login instance logs in with the returned tokens only on a
 * confirmed success, and reports each known failure status to the model and the developer log.
 */
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Models;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Interfaces;
using Rendario.Applications.Common.Logging;
using System;
using JalsaFen.Core.Utilities.Extensions;
using DmpLibraryAthenaAppConnect;
using Prism.Interactivity.InteractionRequest;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.ViewModels
{
    public sealed class DMPAppConnectLoginViewModel : IDMPAppConnectLoginViewModel
    {
        private static readonly ILogMessage _log = new LogMessage(Constants.OriginatorId, typeof(DMPAppConnectLoginViewModel));

        private readonly IDMPAppConnectLoginModel _loginModel;

        public bool ExecuteLogIn { get; }

        public Uri DMPUri { get; }

        #region INotification implementation

        public string Title { get; set; }
        public object Content { get; set; }

        #endregion INotification implementation

        public DMPAppConnectLoginViewModel(IDMPAppConnectLoginModel loginModel, bool executeLogIn)
        {
            _loginModel = loginModel.ThrowWhenNull(nameof(loginModel));

            ExecuteLogIn = executeLogIn;
            DMPUri = new Uri(DMPGeneralSettings.PortalURL);
        }

        public void LoginWindowResult(ITokens tokens, Status status, bool result)
        {
            // Checked before status, so a logout dialog logs out even when the window reported a
            // failure.
            if (!ExecuteLogIn)
            {
                _loginModel.Logout();
                return;
            }

            switch (status)
            {
                case Status.Success:
                    // Success with result false means the window closed without logging in, so
                    // neither a login nor a failure is reported.
                    if (!result)
                    {
                        // When window was closed using X close button without login
                        return;
                    }
                    _loginModel.Login(tokens);
                    break;
                case Status.FailedNoSupportedDMPVersion:
                    OnLoginFailed("Unsupported DMP version.");
                    break;
                case Status.DMPTokenFailed:
                    OnLoginFailed("DMP token retrieval failed.");
                    break;
                case Status.DMPRefreshTokenFailed:
                    OnLoginFailed("DMP refresh token retrieval failed.");
                    break;
                case Status.Unknown:
                    OnLoginFailed("Unknown error occur during login to DMP.");
                    break;
                // A cancel needs neither a login nor any error reporting.
                case Status.FailedNoSelection:
                    break;
                default:
                    _log.Developer2.Error($"Unexpected status: {status}.");
                    break;
            }
        }


        /// <summary>
        /// The model is told of the failure with an empty message, and the specific text goes only
        /// to the developer log.
        /// </summary>
        private void OnLoginFailed(string message)
        {
            _loginModel.OnLoginFailed(string.Empty);
            _log.Developer2.Error(message);
        }

    }
}
