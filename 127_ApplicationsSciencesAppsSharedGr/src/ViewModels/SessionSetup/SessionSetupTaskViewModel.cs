/*
 * Runs the session setup task. It keeps one current screening session view model and lets the user
 * start a default session, load a saved one, pick an output folder, and save through the setup
 * service. The user-facing commands are tied to the instrument lock service, and dialogs go
 * through Prism interaction requests that the view answers. DependencyUpdated tells listeners
 * whether a usable, saved session is now in place. LoadData runs when the task loads and again
 * after the service raises SessionAcquired. Whether Apply is enabled is recomputed each time the
 * current session, or any property on it, changes.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Interfaces;
using Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.Interactivity;
using Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.Properties;
using Applications.SciencesAppsShared.InfrastructureWpf.Interactivity;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.ViewModels.SessionSetup
{
    public class SessionSetupTaskViewModel : ActiveAwareViewModelBase, IDependencyTask
    {
        public SessionSetupTaskViewModel(SynchronizationContext synchronizationContext, IScreeningSessionSetupService screeningSessionSetupService,
                                        IStatusUpdateService statusUpdateService, IScreeningSessionViewModelFactory screeningSessionViewModelFactory,
                                        IInstrumentLockService lockService)
                                        : base(synchronizationContext)
        {
            ScreeningSessionSetupService = screeningSessionSetupService;
            StatusUpdateService = statusUpdateService;
            ScreeningSessionViewModelFactory = screeningSessionViewModelFactory;

            // The user commands are wrapped with the lock service; TaskLoadedCommand below is not.
            NewSessionCommand = CreateCommand(CreateNewSession).WithLockService(lockService);
            LoadSessionCommand = CreateCommand(LoadSession).WithLockService(lockService);
            OutputFolderCommand = CreateCommand(SelectOutputFolder).WithLockService(lockService);
            ApplyCommand = CreateCommand(Apply, CanApply).WithLockService(lockService);

            TaskLoadedCommand = CreateCommand(SessionSetupLoaded);

            SelectSessionInteractionRequest = new Prism.Interactivity.InteractionRequest.InteractionRequest<FileDialogConfirmation>();
            NewSessionConfirmationInteractionRequest = new Prism.Interactivity.InteractionRequest.InteractionRequest<SessionSetupNotification>();
            SelectOutputFolderInteractionRequest = new Prism.Interactivity.InteractionRequest.InteractionRequest<FolderBrowseConfirmation>();

            // Subscribes to SessionAcquired now and pairs that subscription with the matching
            // unsubscribe.
            DisposableAction(ScreeningSessionSetupService, s => s.SessionAcquired += OnSessionAcquired, s => s.SessionAcquired -= OnSessionAcquired);
        }

        /// <summary>
        /// The argument is true when an existing session was loaded or saved successfully. It is
        /// false when a fresh default session replaced the current one or a load failed.
        /// </summary>
        public event EventHandler<Rendario.EventArgs<bool>> DependencyUpdated;

        public IRelayCommand NewSessionCommand { get; }

        public IRelayCommand LoadSessionCommand { get; }

        public IRelayCommand OutputFolderCommand { get; }

        public IRelayCommand ApplyCommand { get; }

        public IRelayCommand TaskLoadedCommand { get; private set; }

        public Prism.Interactivity.InteractionRequest.InteractionRequest<FileDialogConfirmation> SelectSessionInteractionRequest { get; }

        public Prism.Interactivity.InteractionRequest.InteractionRequest<SessionSetupNotification> NewSessionConfirmationInteractionRequest { get; }

        public Prism.Interactivity.InteractionRequest.InteractionRequest<FolderBrowseConfirmation>
                                                                                                 SelectOutputFolderInteractionRequest { get; }

        private IScreeningSessionSetupService ScreeningSessionSetupService { get; }

        private IStatusUpdateService StatusUpdateService { get; }

        private IScreeningSessionViewModelFactory ScreeningSessionViewModelFactory { get; }

        public ScreeningSessionViewModel CurrentSession
        {
            get => GetProperty<ScreeningSessionViewModel>();
            // The PropertyChanged handler moves from the old session (Item1) to the new one
            // (Item2), so only the current session's edits re-evaluate Apply. Either side may be
            // null.
            set => SetProperty(value, onValueChanging: d =>
                {
                    if (d.Item1 != null)
                    {
                        d.Item1.PropertyChanged -= CurrentSessionOnSomethingChanged;
                    }

                    if (d.Item2 != null)
                    {
                        d.Item2.PropertyChanged += CurrentSessionOnSomethingChanged;
                    }

                    ApplyCommand.RaiseCanExecuteChanged();
                });
        }

        public bool IsDefaultFolder
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        private void SessionSetupLoaded()
        {
            LoadData();
        }

        private void CurrentSessionOnSomethingChanged(object sender, EventArgs e)
        {
            ApplyCommand.RaiseCanExecuteChanged();
        }

        private void LoadData()
        {
            CurrentSession = LoadOrCreateCurrentSession(CurrentSession);
        }

        /// <summary>
        /// Picks the session to show. Example: if the service reports session "A" and the current
        /// name differs (or no session is current), a new Edit view model is built and true is
        /// raised. If the names match, the current view model is kept and no event is raised. If
        /// the service reports nothing and no session is current, a default session in New status
        /// is built and false is raised.
        /// </summary>
        private ScreeningSessionViewModel LoadOrCreateCurrentSession(ScreeningSessionViewModel currentSession)
        {
            var currentScreeningSessionDto = ScreeningSessionSetupService.GetCurrentScreeningSession();
            if (currentScreeningSessionDto != null && currentScreeningSessionDto.Name != currentSession?.Name)
            {
                var screeningSessionViewModel = ScreeningSessionViewModelFactory.CreateScreeningSessionViewModel(currentScreeningSessionDto);
                screeningSessionViewModel.SessionStatus = ScreeningSessionStatus.Edit;
                DependencyUpdated?.Invoke(this, new Rendario.EventArgs<bool>(true));
                return screeningSessionViewModel;
            }

            if (currentSession != null)
            {
                return currentSession;
            }

            var newSessionViewModel =
                    ScreeningSessionViewModelFactory.CreateScreeningSessionViewModel(ScreeningSessionSetupService.CreateDefaultScreeningSession());
            newSessionViewModel.SessionStatus = ScreeningSessionStatus.New;
            DependencyUpdated?.Invoke(this, new Rendario.EventArgs<bool>(false));
            return newSessionViewModel;
        }

        private void CreateNewSession()
        {
            // Asks for Yes/No confirmation; only Yes replaces the current session. False is raised
            // because the new default session has not been saved yet.
            var sessionSetupNotification = new SessionSetupNotification { AllowedUserResponses = MessageBoxButton.YesNo };
            NewSessionConfirmationInteractionRequest.Raise(sessionSetupNotification);
            if (sessionSetupNotification.UserResponse == MessageBoxResult.Yes)
            {
                CurrentSession = ScreeningSessionViewModelFactory.CreateScreeningSessionViewModel(ScreeningSessionSetupService.CreateDefaultScreeningSession());
                CurrentSession.SessionStatus = ScreeningSessionStatus.New;
                DependencyUpdated?.Invoke(this, new Rendario.EventArgs<bool>(false));
            }
        }

        private void LoadSession()
        {
            // The file dialog filter offers files whose extension starts with .dm.
            var sessionSetupFile = new FileDialogConfirmation { Content = "DM files(*.dm*) | *.dm*" };

            if (CurrentSession != null)
            {
                // The dialog starts in the session's own subfolder when it exists, otherwise in
                // the storage folder. Example: StorageFolder "Out" with Name "S1" gives "Out\S1".
                // A null name combines with the empty string and gives back "Out".
                var storageFolderWithSession = Path.Combine(CurrentSession.StorageFolder, CurrentSession.Name ?? string.Empty);
                sessionSetupFile.InitialDirectory = Directory.Exists(storageFolderWithSession) ? storageFolderWithSession : CurrentSession.StorageFolder;
            }

            SelectSessionInteractionRequest.Raise(sessionSetupFile);
            if (!sessionSetupFile.Confirmed)
            {
                return;
            }

            // A null result means the load failed. The listeners are told first, and on failure
            // the current session stays unchanged.
            var loadedScreeningSession = ScreeningSessionSetupService.LoadScreeningSessionFromDisk(sessionSetupFile.FilePath);
            var canLoad = loadedScreeningSession != null;
            DependencyUpdated?.Invoke(this, new Rendario.EventArgs<bool>(canLoad));
            if (canLoad)
            {
                var screeningSessionViewModel = ScreeningSessionViewModelFactory.CreateScreeningSessionViewModel(loadedScreeningSession);
                screeningSessionViewModel.SessionStatus = ScreeningSessionStatus.Edit;
                CurrentSession = screeningSessionViewModel;
            }
        }

        private void SelectOutputFolder()
        {
            var folderBrowseConfirmation = new FolderBrowseConfirmation { Content = Resources.SessionSetup_SelectOutputFolderDescription };
            SelectOutputFolderInteractionRequest.Raise(folderBrowseConfirmation);
            if (!folderBrowseConfirmation.Confirmed)
            {
                return;
            }

            var selectedFolder = folderBrowseConfirmation.SelectedPath;

            // If the folder is rejected, the reason is logged and shown as an error, and the
            // session's storage folder is left as it was.
            if (!ScreeningSessionSetupService.CanUseLocationForStorage(selectedFolder, out var reason))
            {
                _log.Developer2.Error(reason);
                StatusUpdateService.ReportError("Can not use " + selectedFolder + " as output folder." + reason);
                return;
            }

            CurrentSession.StorageFolder = selectedFolder;
        }

        /// <summary>
        /// Copies the IsDefaultFolder choice into the data model and saves it, then reports whether
        /// the save succeeded. The status is set to Edit whatever the outcome, and Apply is
        /// re-queried so it is disabled until new pending changes appear.
        /// </summary>
        private void Apply()
        {
            var updatedDataModel = CurrentSession.GetUpdatedScreeningDataModel();
            updatedDataModel.IsDefaultFolder = IsDefaultFolder;
            var isSuccessful = ScreeningSessionSetupService.SaveScreeningSession(updatedDataModel);
            DependencyUpdated?.Invoke(this, new Rendario.EventArgs<bool>(isSuccessful));
            CurrentSession.SessionStatus = ScreeningSessionStatus.Edit;
            ApplyCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// A New session can always be applied, and an Edit session only when it has pending
        /// changes. No session, or any other status, disables Apply.
        /// </summary>
        private bool CanApply()
        {
            switch (CurrentSession?.SessionStatus)
            {
                case ScreeningSessionStatus.New:
                    return true;
                case ScreeningSessionStatus.Edit:
                    return CurrentSession.HasPendingChanges();
                default:
                    return false;
            }
        }

        /// <summary>
        /// LoadData is not run inside the service's event call. Instead it is queued with Post from
        /// the base class, which was given the synchronization context.
        /// </summary>
        private void OnSessionAcquired(object sender, EventArgs e)
        {
            Post(LoadData);
        }

        /// <summary>
        /// This logger records the reasons an output folder was rejected.
        /// </summary>
        private static readonly LogMessage _log = new LogMessage("GridAtlas.UserInterfaceWpf", typeof(SessionSetupTaskViewModel));
    }
}
