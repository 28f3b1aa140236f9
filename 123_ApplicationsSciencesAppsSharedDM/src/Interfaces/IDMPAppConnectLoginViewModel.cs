using Prism.Interactivity.InteractionRequest;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using System;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Interfaces
{
    /// <summary>
    /// One view model covers both login and logout for the online portal and is raised as
    /// notification content. ExecuteLogIn chooses the direction, and LoginWindowResult returns the
    /// tokens, status and success flag when the window closes.
    /// </summary>
    public interface IDMPAppConnectLoginViewModel : IDMPLoginViewModel, INotification, IDMPLogoutViewModel
    {
        /// <summary>
        ///    Gets a value indicating whether or not it should be logged in.
        /// </summary>
        bool ExecuteLogIn { get; }

        /// <summary>
        ///    Gets the DMP endpoint URI.
        /// </summary>
        Uri DMPUri { get; }

        /// <summary>
        ///    Invoked when the login window's result is available.
        /// </summary>
        /// <param name="tokens">The DMP endpoint user tokens.</param>
        /// <param name="status">The login status.</param>
        /// <param name="result">Whether or not the login has succeeded.</param>
        void LoginWindowResult(DmpLibraryAthenaAppConnect.ITokens tokens, DmpLibraryAthenaAppConnect.Status status, bool result);
    }
}
