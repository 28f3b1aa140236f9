/*
 * Backs a login form. It sends the user name and the PasswordBox's password to the login model. It
 * turns the model's LoggedInChanged and LoginFailed events, marshalled to the synchronization
 * context, into LoggedIn, UserName and an error message. The error reads invalid credentials after
 * a failed login, otherwise a caps-lock warning if caps lock was on at the last sync, otherwise it
 * is empty. Both event handlers are detached on Dispose.
 */
using System.Threading;
using System.Windows.Controls;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Resources;
using Applications.SciencesAppsShared.Infrastructure.Common.Extensions;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.ViewModels
{
    public class DMPLoginUserViewModel : ViewModelBase
    {
        private IDMPLoginModel DMPLoginModel { get; }
        private bool CapsLockOn { get; set; }
        public RelayCommand ToggleCapsLockCommand { get; }
        public RelayCommand<PasswordBox> LoginCommand { get; }
        public RelayCommand SyncOnCapsLockCommand { get; }

        public string UserName
        {
            get => GetProperty<string>();
            set => SetProperty(value, args => SyncOnCapsLock());
        }

        public bool LoggedIn
        {
            get => GetProperty<bool>();
            // Raising CanExecuteChanged makes the view re-check CanLogin, so the login command is
            // disabled once logged in.
            private set => SetProperty(value, args => LoginCommand.RaiseCanExecuteChanged());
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

        public DMPLoginUserViewModel(SynchronizationContext synchronizationContext, IDMPLoginModel dmpLoginModel) :
            base(synchronizationContext)
        {
            DMPLoginModel = dmpLoginModel;

            ToggleCapsLockCommand = new RelayCommand(SyncOnCapsLock, () => true);
            LoginCommand = new RelayCommand<PasswordBox>(Login, CanLogin);
            SyncOnCapsLockCommand = new RelayCommand(SyncOnCapsLock, () => true);

            DMPLoginModel.Events.LoggedInChanged += OnLoggedInChanged;
            DMPLoginModel.Events.LoginFailed += OnLoginFailed;

            // Read once from the model, so a view model created after login starts with the
            // command disabled.
            LoggedIn = DMPLoginModel.LoggedIn;

            SyncOnCapsLock();
        }

        private bool CanLogin(PasswordBox arg)
        {
            return !LoggedIn;
        }

        protected override void Dispose(bool disposing)
        {
            if (IsDisposed)
            {
                return;
            }

            if (disposing)
            {
                DMPLoginModel.Events.LoggedInChanged -= OnLoggedInChanged;
                DMPLoginModel.Events.LoginFailed -= OnLoginFailed;
            }

            base.Dispose(disposing);
        }

        private async void Login(PasswordBox passwordBox)
        {
            UpdateError(false);

            LoggingIn = true;

            // The password is read straight from the control, and the box is cleared only after
            // the login attempt completes.
            var password = passwordBox.Password;

            await DMPLoginModel.LoginAsync(UserName, password);

            passwordBox.Clear();

            LoggingIn = false;
        }

        private void SyncOnCapsLock()
        {
            UpdateCapsLock();
            UpdateError(false);
        }

        private void UpdateCapsLock()
        {
            // Console.CapsLock reads the keyboard state at this moment. It is refreshed only when
            // SyncOnCapsLock runs: at construction, on user name edits, or through the two sync
            // commands.
            CapsLockOn = System.Console.CapsLock;
        }

        private void UpdateError(bool loginError)
        {
            if (loginError)
            {
                ShowError = true;
                Error = Strings.string_InvalidCredentials;
            }
            else if (CapsLockOn)
            {
                ShowError = true;
                Error = Strings.string_CapsLock;
            }
            else
            {
                ShowError = false;
                Error = string.Empty;
            }
        }

        private void OnLoggedInChanged((bool loggedIn, string userName) args)
        {
            SynchronizationContext.Post(() =>
            {
                if (IsDisposed)
                {
                    return;
                }

                LoggedIn = args.loggedIn;
                // Setting UserName runs SyncOnCapsLock, which also resets the error text.
                UserName = args.userName;

                UpdateError(false);
            });
        }

        private void OnLoginFailed(string userName)
        {
            SynchronizationContext.Post(() =>
            {
                if (IsDisposed)
                {
                    return;
                }
                
                // This assignment clears the error through SyncOnCapsLock, so UpdateError(true)
                // must come after it for the credentials message to stay.
                UserName = userName;
                
                UpdateError(true);
            });
        }
    }
}
