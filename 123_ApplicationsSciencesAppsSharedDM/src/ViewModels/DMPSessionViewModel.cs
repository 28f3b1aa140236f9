/*
 * Holds the current DMP session and exposes commands to select a dataset through a dialog, reset
 * the selection or copy in another session. Every change ends in InvalidateAsync, which fetches
 * the selected dataset again, resets the session if the dataset is missing or not allowed, raises
 * change notifications for the displayed names and then re-evaluates the commands. Login changes
 * from the login model are posted to the synchronization context, where they update the
 * not-logged-in message and invalidate again. Hosts can replace the selection condition, the lock
 * usage and a callback that runs when a dataset dialog changes the session.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Extensions;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Datasets;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Models;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Interfaces;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Resources;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Services;
using JalsaFen.Core.Utilities;
using JalsaFen.Core.Utilities.Dispose;
using JalsaFen.Core.Utilities.Extensions;
using JalsaFen.Core.Utilities.Tasks;
using Prism.Interactivity.InteractionRequest;
using Strings = Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Resources.Strings;
using BusinessLogicStrings = Applications.SciencesAppsShared.DMP.BusinessLogic.Resources.Strings;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.ViewModels
{
    public class DMPSessionViewModel : ViewModelBase, IDMPSessionViewModel
    {
        #region Private Properties

        /// <summary>
        /// Null until the DMPSession setter assigns an object; the getter suppresses the null
        /// warning and returns it as is.
        /// </summary>
        private IDMPSessionDataModel? _dmpSession;

        private readonly IDMPDialogViewModelFactory _dialogViewModelFactory;

        private IDMPLoginModel DMPLoginModel { get; }

        protected IDMPEntities DMPEntities { get; }

        private IDMPDatasetTypeProvider DMPDatasetTypeProvider { get; }

        public IStatusUpdateService StatusUpdateService { get; }

        /// <summary>
        /// Written by CheckDatasetAvailableAsync without a change notification; the displayed names
        /// pick it up when InvalidatePropertiesAsync raises their notifications afterwards.
        /// </summary>
        public bool DatasetAvailable { get; set; }

        #endregion

        #region Commands

        public IAsyncRelayCommand ResetDatasetCommand { get; }

        public IAsyncRelayCommand SelectDatasetCommand { get; }

        public IAsyncRelayCommand<IDMPSession> SetSessionCommand { get; }

        #endregion

        #region Public Properties

        public IDMPSessionDataModel DMPSession
        {
            get => _dmpSession!;
            // Assigning the same reference, including null while the field is still null, does
            // nothing. Assigning null resets the existing session in place and keeps the field's
            // object. InvalidateAsync runs without being awaited.
            set
            {
                if (ReferenceEquals(_dmpSession, value))
                {
                    return;
                }

                if (value is null)
                {
                    _dmpSession.Reset();
                }
                else
                {
                    _dmpSession = value;
                }

                InvalidateAsync();
            }
        }

        public Func<string?>? GetSessionNameFunc { get; set; }

        public bool LoggedIn => DMPLoginModel.LoggedIn;

        /// <summary>
        /// The names are shown only when a dataset is selected, the user is logged in and the last
        /// check found the dataset; a null name shows as an empty string.
        /// </summary>
        public virtual string SelectedWorkflow => DMPSession.IsDatasetSelected() && LoggedIn && DatasetAvailable ? DMPSession.WorkflowName ?? "" : Strings.string_Not_Available;

        public virtual string SelectedDataset => DMPSession.IsDatasetSelected() && LoggedIn && DatasetAvailable ? DMPSession.DatasetName ?? "" : Strings.string_Not_Available;

        public string Message
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public bool ShowMessage
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        #endregion

        #region Request for Opening Dataset Selection

        public InteractionRequest<IDMPDataSelectionViewModel> DatasetRequest { get; }

        #endregion

        protected static ILogMessage Log { get; } = new LogMessage(Constants.OriginatorId, typeof(DMPSessionViewModel));

        /// <summary>
        /// Passed to the instrument lock wrapper of both selection commands through
        /// SetCanExecuteCommands.
        /// </summary>
        protected bool LockCondition { get; set; } = true;

        protected Func<bool> CanExecuteSelection { get; set; } = () => true; // Default, Will be overwritten
        /// <summary>
        /// Runs after a dataset dialog has changed the session; the default does nothing.
        /// </summary>
        private Func<Task> GetSessionUpdatedTask { get; set; } = () => Task.CompletedTask;

        #region Constructor

        public DMPSessionViewModel() : base(SynchronizationContext.Current)
        {
        }

        public DMPSessionViewModel(SynchronizationContext synchronizationContext, IDMPLoginModel dmpLoginModel, IDMPEntities dmpEntities, IDMPDatasetTypeProvider dmpDatasetTypeProvider, IDMPDialogViewModelFactory dialogViewModelFactory, IInstrumentLockService lockService, IStatusUpdateService statusUpdateService) : base(synchronizationContext)
        {
            DMPLoginModel = dmpLoginModel;
            DMPEntities = dmpEntities;
            DMPDatasetTypeProvider = dmpDatasetTypeProvider;
            _dialogViewModelFactory = dialogViewModelFactory;
            StatusUpdateService = statusUpdateService;

            // Reset also needs a selected dataset, selection needs only login and the host
            // condition, and both are wrapped with the lock service gated by LockCondition.
            // Setting a session needs only login.
            ResetDatasetCommand = CreateCommand(ResetAsync, () => DMPLoginModel.LoggedIn && CanExecuteSelection() && DMPSession.IsDatasetSelected()).WithLockService(lockService, () => LockCondition);
            SelectDatasetCommand = CreateCommand(SelectDatasetAsync, () => DMPLoginModel.LoggedIn && CanExecuteSelection()).WithLockService(lockService,() => LockCondition);
            SetSessionCommand = CreateCommand<IDMPSession>(SetSessionAsync, _ => DMPLoginModel.LoggedIn);

            DatasetRequest = new InteractionRequest<IDMPDataSelectionViewModel>();

            Message = Strings.string_DMP_Not_Logged_In.FormatInvariant(BusinessLogicStrings.string_DMPCommercialName);
            // The message is prepared even when logged in; ShowMessage controls whether it is
            // shown.
            ShowMessage = !LoggedIn;

            // The first delegate subscribes to login changes and the second removes the handler.
            this.DisposableAction(DMPLoginModel, d => d.Events.LoggedInChanged += OnLoggedInChanged, d => d.Events.LoggedInChanged -= OnLoggedInChanged);
        }

        #endregion

        #region Invalidation

        /// <summary>
        /// With skipDatasetCheck true only command availability is refreshed, skipping the dataset
        /// fetch and the name notifications.
        /// </summary>
        public async Task InvalidateAsync(bool skipDatasetCheck = false)
        {
            if (!skipDatasetCheck)
            {
                await InvalidatePropertiesAsync();
            }

            InvalidateCommands();
        }

        protected virtual async Task InvalidatePropertiesAsync()
        {
            // Runs before the notifications so that the displayed names read the updated
            // DatasetAvailable and session.
            await CheckDatasetAvailableAsync();

            RaisePropertyChanged(nameof(SelectedWorkflow));
            RaisePropertyChanged(nameof(SelectedDataset));
        }

        protected virtual void InvalidateCommands()
        {
            ResetDatasetCommand.RaiseCanExecuteChanged();
            SelectDatasetCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Throws on a null condition and refreshes command availability right away.
        /// </summary>
        public void SetCanExecuteCommands(Func<bool> canExecute, bool useInstrumentLock)
        {
            CanExecuteSelection = canExecute ?? throw new ArgumentNullException(nameof(canExecute));
            LockCondition = useInstrumentLock;

            InvalidateCommands();
        }

        public void SetSessionUpdatedTask(Func<Task> getSessionUpdatedTask)
        {
            GetSessionUpdatedTask = getSessionUpdatedTask ?? throw new ArgumentNullException(nameof(getSessionUpdatedTask));
        }
        #endregion

        #region Execute Action Methods
        protected Task ResetAsync()
        {
            DMPSession.Reset();
            return InvalidateAsync();
        }

        /// <summary>
        /// Opens the selection dialog, then lets the dialog view model write its result into the
        /// live session.
        /// </summary>
        protected async Task SelectDatasetAsync()
        {
            var datasetSelectionViewModel = _dialogViewModelFactory.CreateDataSelectionViewModel(DMPSession, GetSessionNameFunc?.Invoke(), DMPDatasetTypeProvider);

            DatasetRequest.Raise(datasetSelectionViewModel);

            // A copy taken after the dialog request so the comparison below sees the values from
            // before the dialog view model updated the session in place.
            var oldDmpSession = new DMPSession().UpdateWith(DMPSession);

            await datasetSelectionViewModel.UpdateDMPSessionAsync(DMPSession);

            // Disposed before the comparison and callback, whether or not the session changed.
            datasetSelectionViewModel.TryDispose();

            // The host callback runs only when the session changed; invalidation always follows.
            if (!oldDmpSession.IsSameAs(DMPSession, true))
            {
                await GetSessionUpdatedTask();
            }

            await InvalidateAsync();
        }

        private Task SetSessionAsync(IDMPSession? dmpSession)
        {
            // Copies the given session into the existing object instead of replacing it, so the
            // reference stays the same.
            DMPSession.UpdateWith(dmpSession);

            return InvalidateAsync();
        }
        #endregion

        private async Task CheckDatasetAvailableAsync()
        {
            if (LoggedIn && DMPSession.IsDatasetSelected())
            {
                IDMPDataset? dmpDataset = null;
                // Session reference and id are captured before the await so the result can be
                // matched against the selection current when the fetch completes.
                var checkedSession = DMPSession;
                var checkedDatasetId = checkedSession.DatasetId;
                try
                {
                    dmpDataset = await DMPEntities.Datasets.GetDatasetByIdAsync(checkedDatasetId);
                }
                catch (Exception e)
                {
                    // A failed fetch leaves dmpDataset null, so it is handled like a missing
                    // dataset below.
                    Log.Developer1.Warning($"Can not retrieve dataset with Id({DMPSession.DatasetId.ToString()}).{Environment.NewLine}{e}");
                }

                // A newer selection replaced the one checked here, so this result no longer applies.
                if (!ReferenceEquals(checkedSession, DMPSession) || !Equals(checkedDatasetId, DMPSession.DatasetId))
                {
                    return;
                }

                // A missing dataset and a dataset of a type that is not allowed both report an
                // error and end in a reset session.
                if (dmpDataset == null)
                {
                    StatusUpdateService.ReportError(Strings.string_DMPDatasetUnavailable.FormatInvariant(BusinessLogicStrings.string_DMPCommercialName));
                }
                else
                {
                    var datasetAllowedResult = DMPDatasetTypeProvider.IsDatasetAllowed(dmpDataset);
                    if (!datasetAllowedResult.Succeeded)
                    {
                        StatusUpdateService.ReportError(datasetAllowedResult.Message);
                        dmpDataset = null;
                    }
                }

                if (dmpDataset is null)
                {
                    DMPSession.Reset();
                    DatasetAvailable = false;
                }
                else
                {
                    // A found and allowed dataset refreshes the session's dataset details.
                    DMPSession.UpdateWithDataset(dmpDataset);
                    DatasetAvailable = true;
                }
            }
            else
            {
                // When logged out or with no selection the session is left untouched and only the
                // flag is cleared.
                DatasetAvailable = false;
            }
        }

        /// <summary>
        /// Logging out shows the not-logged-in message; logging in hides it. Both end in a full
        /// invalidation, which re-checks the dataset.
        /// </summary>
        private Task HandleLoggedInChangedAsync(bool loggedIn)
        {
            RaisePropertyChanged(nameof(LoggedIn));

            if (!loggedIn)
            {
                Message = Strings.string_DMP_Not_Logged_In.FormatInvariant(BusinessLogicStrings.string_DMPCommercialName);
                ShowMessage = true;
            }
            else
            {
                ShowMessage = false;
            }

            return InvalidateAsync();
        }

        private void OnLoggedInChanged((bool loggedIn, string message) args)
        {
            // The event may arrive on any thread, so handling is posted to the synchronization
            // context without waiting for it.
            Post(() =>
            {
                // A posted callback can run after disposal, so it stops there.
                if (IsDisposed)
                {
                    return;
                }

                // The returned task is discarded; this handler does not wait for the invalidation.
                _ = HandleLoggedInChangedAsync(args.loggedIn);
            }, synchronously: false);
        }
    }
}
