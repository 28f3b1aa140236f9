namespace Applications.EpuD.UserInterface.ViewModels
{
    using System.Threading;
    using System.Windows;
    using Applications.EpuD.UserInterface.Models;
    using Applications.EpuD.UserInterface.Properties;
    using Applications.SciencesAppsShared.InfrastructureWpf.Interactivity;
    using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
    using Rendario.Applications.Common.Services;
    using Prism.Interactivity.InteractionRequest;

    /// <summary>
    ///     Provides functionality for starting a new EPU session and selecting a folder for storing the output data
    ///     acquired during this session.
    /// </summary>
    public class SessionSetupTaskViewModel : ActiveAwareViewModelBase
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="SessionSetupTaskViewModel" /> class.
        /// </summary>
        /// <param name="synchronizationContext">
        ///     The synchronization context from the main application thread that was used to construct
        ///     this viewmodel
        /// </param>
        /// <param name="task">Provides functionality for selecting a common folder for storing the output data acquired in EPU</param>
        /// <param name="lockService">Provides functionality for locking and unlocking instrument controls</param>
        public SessionSetupTaskViewModel(
            SynchronizationContext synchronizationContext,
            ISessionSetupTask task,
            IInstrumentLockService lockService)
            : base(synchronizationContext)
        {
            // Enter and LoadSession run before any command is built, so the commands below act on
            // a task that has already loaded its session.
            Task = task;
            Task.Enter();
            Task.LoadSession();

            // Creating and storing a session go through the instrument lock service. The folder
            // dialog and test e-mail commands are not locked.
            NewSessionCommand = CreateCommand(Task.CreateNewSession).WithLockService(lockService);
            StoreSessionCommand = CreateCommand(Task.SaveSession).WithLockService(lockService);
            ShowStorageFolderDialogCommand = CreateCommand(ShowStorageFolderDialogHandler);
            TestEmailCommand = CreateCommand(Task.SendTestEmail);

            // The handler is attached to the task here and removed from it on disposal.
            DisposableAction(
                Task,
                t => t.DiscardChangesUserInteractionRequested += OnUserInteractionRequested,
                t => t.DiscardChangesUserInteractionRequested -= OnUserInteractionRequested);
        }

        /// <summary>
        ///     Gets the task.
        /// </summary>
        public ISessionSetupTask Task { get; }

        /// <summary>
        ///     Commands for creating a new session.
        /// </summary>
        public IRelayCommand NewSessionCommand { get; }

        /// <summary>
        ///     Command for opening a new dialog used for selecting the common storage folder for the images taken in EPU.
        /// </summary>
        public IRelayCommand ShowStorageFolderDialogCommand { get; }

        /// <summary>
        ///     Command for storing the new session containing the new common storage folder.
        /// </summary>
        public IRelayCommand StoreSessionCommand { get; }

        /// <summary>
        ///     Command for sending a test e-mail.
        /// </summary>
        public IRelayCommand TestEmailCommand { get; }

        /// <summary>
        ///     Gets the interaction reuqest for a new session confirmation popup notification
        /// </summary>
        public InteractionRequest<MessageBoxNotification> NewSessionConfirmationInteractionRequest { get; } =
            new InteractionRequest<MessageBoxNotification>();

        /// <summary>
        ///     Gets the interaction request for a folder browse confirmation window
        /// </summary>
        public InteractionRequest<FolderBrowseConfirmation> FolderLocationInteractionRequest { get; } =
            new InteractionRequest<FolderBrowseConfirmation>();

        /// <summary>
        /// The dialog opens at the current output folder. The folder is only changed when the user
        /// confirms, so cancelling keeps the old value.
        /// </summary>
        private void ShowStorageFolderDialogHandler()
        {
            var notification = new FolderBrowseConfirmation
            {
                SelectedPath = Task.SessionData.OutputFolder,
                Content = Resources.SessionFolderLocationWindow_Description
            };

            FolderLocationInteractionRequest.Raise(notification);
            // Confirmed is read straight after Raise. This assumes the popup is shown modally and
            // has closed by the time Raise returns.
            if (notification.Confirmed)
            {
                Task.SessionData.OutputFolder = notification.SelectedPath;
            }
        }

        /// <summary>
        /// Answers the task's request to confirm discarding changes. Only a Yes sets e.Confirmed to
        /// true; No or closing the box leaves it false.
        /// </summary>
        private void OnUserInteractionRequested(
            object sender,
            ConfirmationEventArgs e)
        {
            var notification = new MessageBoxNotification
            {
                Title = Resources.NewSessionSetupMessageBox_Title,
                Content = Resources.NewSessionSetupMessageBox_Content,
                AllowedUserResponses = MessageBoxButton.YesNo
            };

            NewSessionConfirmationInteractionRequest.Raise(notification);
            e.Confirmed = notification.UserResponse == MessageBoxResult.Yes;
        }

        /// <inheritdoc />
        protected override void OnIsActiveChanged()
        {
            base.OnIsActiveChanged();

            // Only activation refreshes the task, after the base handler has run. Deactivating the
            // view does nothing extra.
            if (IsActive)
            {
                Task.Invalidate();
            }
        }
    }
}
