/*
 * Holds the state of a dataset selection dialog backed by the AppConnect library. The constructor
 * reads the previous selection from the session. It also exposes the portal address, the login
 * tokens and the dataset type names from the type provider for the view to use. When the dialog
 * closes, DatasetSelectionWindowResult stores the user's choice only on a confirmed success, so in
 * every other case LastSelection keeps its earlier value. UpdateDMPSessionAsync then pushes
 * LastSelection into a session through the type provider.
 */
using Applications.SciencesAppsShared.DMP.BusinessLogic.Extensions;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Datasets;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Models;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Interfaces;
using Applications.SciencesAppsShared.InfrastructureWpf.Windows;
using Rendario.Applications.Common.Logging;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Prism.Interactivity.InteractionRequest;
using DmpLibraryAthenaAppConnect;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.ViewModels
{
    public class DMPAppConnectDataSelectionViewModel : IDMPAppConnectDataSelectionViewModel
    {
        private static readonly ILogMessage _log = new LogMessage(Constants.OriginatorId, typeof(DMPAppConnectDataSelectionViewModel));

        private readonly IDMPDatasetTypeProvider _datasetTypeProvider;
        private readonly IDMPAppConnectLoginModel _loginModel;

        public DMPAppConnectDataSelectionViewModel(
            IWindowParametersService windowParametersService,
            IDMPSession dmpSession,
            IDMPDatasetTypeProvider dmpDatasetTypeProvider,
            IDMPAppConnectLoginModel loginModel,
            string sessionName)
        {
            WindowParametersService = windowParametersService;
            _datasetTypeProvider = dmpDatasetTypeProvider;
            // The portal address is read from the global settings once, at construction. A null or
            // malformed setting makes the Uri constructor throw here.
            DMPUri = new Uri(DMPGeneralSettings.PortalURL);

            _loginModel = loginModel;

            // Seeds LastSelection so that closing the dialog without a choice leaves the session's
            // earlier selection in place.
            LastSelection = dmpSession.GetAppConnectSelection();
            SessionName = sessionName;
        }

        public IWindowParametersService WindowParametersService { get; }
        public Uri DMPUri { get; }
        public ITokens Tokens
        {
            // Read through on every access, so a login or logout on the shared login model is
            // visible here without rebuilding this object.
            get { return _loginModel.Tokens; }
        }
        public IReadOnlyCollection<string> InstantiableElementsTypeNames => _datasetTypeProvider.InstantiableElementsTypeNames;
        public IReadOnlyCollection<string> SelectableElementTypeNames => _datasetTypeProvider.SelectableElementTypeNames;
        public IReadOnlyCollection<string> RecentElementTypeNames => _datasetTypeProvider.RecentElementTypeNames;
        public Models.Selection LastSelection { get; private set; }
        public string SessionName { get; }

        #region INotification

        /// <summary>
        /// Both notification members throw NotSupportedException on get and set, so a caller using
        /// Title or Content through the interface fails.
        /// </summary>
        string INotification.Title { get => throw new System.NotSupportedException(); set => throw new System.NotSupportedException(); }
        object INotification.Content { get => throw new System.NotSupportedException(); set => throw new System.NotSupportedException(); }

        #endregion INotification

        /// <summary>
        /// Only Success with result true changes LastSelection; every other outcome leaves it
        /// unchanged. For example, Success with result false returns early and keeps the selection
        /// read in the constructor, while an unsupported version or an unexpected status is only
        /// logged.
        /// </summary>
        public void DatasetSelectionWindowResult(Models.Selection userSelection, Status status, bool result)
        {
            switch (status)
            {
                case Status.Success:
                    if (!result)
                    {
                        // When window was closed using X close button without making selection.
                        return;
                    }

                    LastSelection = userSelection;
                    break;
                case Status.FailedNoSupportedDMPVersion:
                    _log.Developer2.Error("Unsupported DMP version.");
                    break;
                case Status.FailedNoSelection:
                    // When window was closed using cancel close button
                    break;
                default:
                    _log.Developer2.Error($"Unexpected status: {status}.");
                    break;
            }
        }

        public Task UpdateDMPSessionAsync(IDMPSession dmpSession)
        {
            // Passes whatever LastSelection holds at call time, which is still the constructor's
            // value if no confirmed result came in.
            return _datasetTypeProvider.UpdateDmpSessionFromSelectionAsync(dmpSession, LastSelection);
        }

        public void Dispose()
        {
        }
    }
}
