/*
 * Builds the login, logout and data selection view models for the AppConnect dialogs. Each one
 * gets the same window parameters service and login model that this factory received at
 * construction. Login and logout reuse one view model type and differ only in the executeLogIn
 * flag, so a logout dialog runs that class's logout path.
 */
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Datasets;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Interfaces;
using Applications.SciencesAppsShared.InfrastructureWpf.Windows;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.ViewModels
{
    /// <summary>
    /// Factory that creates InteractionRequestNotification for standard DMP dialogs.
    /// </summary>
    public class DMPAppConnectDialogViewModelFactory : IDMPDialogViewModelFactory
    {
        private readonly IWindowParametersService _windowParametersService;
        private readonly IDMPAppConnectLoginModel _loginModel;

        /// <summary>
        /// Custom factory constructor that handles custom dmp dialogs.
        /// </summary>
        /// <param name="windowParametersService">Window parameters service.</param>
        /// <param name="loginModel">Login model that is responsible for RCP dmp login.</param>
        public DMPAppConnectDialogViewModelFactory(
            IWindowParametersService windowParametersService,
            IDMPAppConnectLoginModel loginModel)
        {
            _windowParametersService = windowParametersService.ThrowWhenNull(nameof(windowParametersService));
            _loginModel = loginModel.ThrowWhenNull(nameof(loginModel));
        }

        #region IDMPDialogViewModelFactory

        public IDMPLoginViewModel CreateLoginViewModel()
        {
            return new DMPAppConnectLoginViewModel(_loginModel, true);
        }

        public IDMPLogoutViewModel CreateLogoutViewModel()
        {
            // Passing false makes LoginWindowResult log out whatever status or tokens the window
            // returns.
            return new DMPAppConnectLoginViewModel(_loginModel, false);
        }

        public IDMPDataSelectionViewModel CreateDataSelectionViewModel(
            IDMPSession dmpSession,
            string sessionName,
            IDMPDatasetTypeProvider datasetTypeProvider)
        {
            // Creates a new instance on each call, so each dialog reads the session's stored
            // selection afresh. The session name is passed through unchanged.
            return new DMPAppConnectDataSelectionViewModel(_windowParametersService, dmpSession, datasetTypeProvider, _loginModel, sessionName);
        }

        #endregion IDMPDialogViewModelFactory
    }
}
