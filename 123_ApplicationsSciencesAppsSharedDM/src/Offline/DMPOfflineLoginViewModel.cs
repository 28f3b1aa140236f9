/*
 * View model for the offline login dialog. The login command sends the user name and password to
 * the login model, and the outcome arrives through the model's LoggedInChanged and LoginFailed
 * events, which update the user name, error text and LoginSuccessful. LoginSuccessful is what the
 * window action checks to avoid showing a second login dialog. The caps lock state is read from
 * Console.CapsLock when the user name changes or a caps lock command runs, and it shows as a
 * warning when there is no login error.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Controls;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Interfaces;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Offline
{
    public sealed class DMPOfflineLoginViewModel : ViewModelBase, IDMPOfflineLoginViewModel
    {
        private IDMPLoginModel DMPLoginModel { get; }

        /// <summary>
        /// This is a snapshot that only UpdateCapsLock refreshes; UpdateError reads it without
        /// re-checking the keyboard.
        /// </summary>
        private bool CapsLockOn { get; set; }

        public string Title { get; set; } =
            Resources.Strings.string_DMP_Login.FormatInvariant(BusinessLogic.Resources.Strings.string_DMPCommercialName);


        public object Content { get; set; }

        public IDMPLoginUserControlFactory DMPLoginUserControlFactory { get; }

        #region PropertyBindings

        public string UserName
        {
            get => GetProperty<string>();
            // Every user name change, including the ones made by the model events, re-reads caps
            // lock and recomputes the error message.
            set => SetProperty(value,
                afterAction: _ =>
                {
                    SyncOnCapsLock();
                });
        }

        public bool LoggedIn
        {
            get => GetProperty<bool>();
            // The login command can only run while not logged in, so its CanExecute is re-raised
            // on every change.
            private set => SetProperty(value,
                afterAction: _ => LoginCommand.RaiseCanExecuteChanged());
        }

        public bool LoggingIn
        {
            get => GetProperty<bool>();
            private set => SetProperty(value);
        }

        public bool ShowError
        {
            get => GetProperty<bool>();
            private set => SetProperty(value);
        }

        public string Error
        {
            get => GetProperty<string>();
            private set => SetProperty(value);
        }

        /// <summary>
        /// The value is null while undecided and true once a login succeeds; the window action sets
        /// false if the dialog closes first.
        /// </summary>
        public bool? LoginSuccessful
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        #endregion

        #region Commands

        public IRelayCommand ToggleCapsLockCommand { get; }

        public IAsyncRelayCommand<PasswordBox> LoginCommand { get; }

        public IRelayCommand SyncOnCapsLockCommand { get; }

        #endregion

        #region Constructor

        /// <summary>
        /// Design time data context
        /// </summary>
        public DMPOfflineLoginViewModel() : base(SynchronizationContext.Current)
        {
            // No view-model factory or manager; so we don't provide them
        }

        /// <summary>
        /// Events are subscribed now, and UnsubscribeFromEvents is registered with DisposableAction
        /// as the matching teardown.
        /// </summary>
        public DMPOfflineLoginViewModel(SynchronizationContext synchronizationContext,
                                        IDMPLoginUserControlFactory dmpLoginUserControlFactory,
                                        IDMPLoginModel dmpLoginModel) : base(synchronizationContext)
        {
            DMPLoginUserControlFactory = dmpLoginUserControlFactory;
            DMPLoginModel = dmpLoginModel;

            ToggleCapsLockCommand = CreateCommand(SyncOnCapsLock);
            // The command takes the PasswordBox itself as its parameter and is disabled while
            // LoggedIn is true.
            LoginCommand = CreateCommand<PasswordBox>(LoginAsync, _ => !LoggedIn);
            SyncOnCapsLockCommand = CreateCommand(SyncOnCapsLock);

            DisposableAction(SubscribeToEvents, UnsubscribeFromEvents);
        }
        #endregion

        private async Task LoginAsync(PasswordBox passwordBox)
        {
            // Clears an earlier invalid-credentials message before the new attempt; a caps lock
            // warning stays if CapsLockOn is set.
            UpdateError();
            LoggingIn = true;

            // Password cannot be updated through binding, so pass it directly
            var password = passwordBox.Password;
            await DMPLoginModel.LoginAsync(UserName, password);

            // The box is cleared after the attempt whatever the outcome, because success or
            // failure is reported through the model events.
            passwordBox.Clear();
            LoggingIn = false;
        }

        private void SyncOnCapsLock()
        {
            UpdateCapsLock();
            UpdateError();
        }

        private void UpdateCapsLock()
        {
            CapsLockOn = Console.CapsLock;
        }

        /// <summary>
        /// The login error takes priority over the caps lock warning. For example, with loginError
        /// false and CapsLockOn true the caps lock text is shown, and with both false the error is
        /// hidden and the text is empty.
        /// </summary>
        private void UpdateError(bool loginError = false)
        {
            if (loginError)
            {
                ShowError = true;
                Error = Resources.Strings.string_InvalidCredentials;
            }
            else if (CapsLockOn)
            {
                ShowError = true;
                Error = Resources.Strings.string_CapsLock;
            }
            else
            {
                ShowError = false;
                Error = string.Empty;
            }
        }

        private void SubscribeToEvents()
        {
            DMPLoginModel.Events.LoggedInChanged += OnLoggedInChanged;
            DMPLoginModel.Events.LoginFailed += OnLoginFailed;
        }

        private void UnsubscribeFromEvents()
        {
            DMPLoginModel.Events.LoggedInChanged -= OnLoggedInChanged;
            DMPLoginModel.Events.LoginFailed -= OnLoginFailed;
        }

        private void OnLoggedInChanged(
            (bool loggedIn, string userName) args)
        {
            LoggedIn = args.loggedIn;
            // Setting UserName triggers the caps lock re-sync, and then the error is recomputed
            // again with the new LoggedIn value.
            UserName = args.userName;

            UpdateError();

            // LoginSuccessful is only ever set to true here, so a later logged-out event does not
            // reset it.
            if (args.loggedIn)
            {
                LoginSuccessful = true;
            }
        }

        private void OnLoginFailed(string userName)
        {
            UserName = userName;
            // The error is set after UserName, because the UserName setter recomputes the error
            // from caps lock alone and would otherwise overwrite the invalid-credentials message.
            UpdateError(true);
        }
    }
}
