/*
 * Backs a login and logout indicator. It mirrors the login model's logged-in flag and user name
 * into bindable properties, and offers commands that open the login or logout dialog through an
 * interaction request. Login-state changes from the model arrive as events and are posted to the
 * synchronization context. There they update the properties and re-evaluate both commands. Updates
 * that arrive after disposal are dropped.
 */
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Models;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Interfaces;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Rendario.Applications.Common.Services;
using System.Threading;
using Prism.Interactivity.InteractionRequest;
using JalsaFen.Core.Utilities.Extensions;
using DMPResources = Applications.SciencesAppsShared.DMP.BusinessLogic.Resources;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.ViewModels
{
    public sealed class DMPLoggedInUserViewModel : ViewModelBase
    {
        private IDMPDialogViewModelFactory DMPDialogViewModelFactory { get; }
        private IDMPLoginModel DMPLoginModel { get; }

        #region Bindable properties

        public InteractionRequest<IDMPLoginViewModel> LoginRequest { get; }
        /// <summary>
        /// Recomputed on every read by inserting the commercial product name into the localized
        /// login string.
        /// </summary>
        public string LoginMessage => UserInterfaceWpf.Resources.Strings.string_DMP_Login.FormatInvariant(DMPResources.Strings.string_DMPCommercialName);

        public string LogoutMessage => UserInterfaceWpf.Resources.Strings.string_DMP_Logout.FormatInvariant(DMPResources.Strings.string_DMPCommercialName);

        public bool LoggedIn
        {
            get { return GetProperty<bool>(propertyName: nameof(LoggedIn)); }
            set
            {
                // The after action re-evaluates both commands, because their CanExecute checks
                // read LoggedIn.
                SetProperty(value, afterAction: _ => InvalidateCommands(), propertyName: nameof(LoggedIn));
            }
        }

        public string UserName
        {
            get { return GetProperty<string>(propertyName: nameof(UserName)); }
            set
            {
                SetProperty(value, propertyName: nameof(UserName));
            }
        }

        public IRelayCommand LoginCommand { get; }
        public IRelayCommand LogoutCommand { get; }

        public bool IsDMPEnabled
        {
            get { return GetProperty<bool>(propertyName: nameof(IsDMPEnabled)); }
            internal set
            {
                SetProperty(value, propertyName: nameof(IsDMPEnabled));
            }
        }

        #endregion Bindable properties

        public DMPLoggedInUserViewModel(
            SynchronizationContext synchronizationContext,
            IDMPDialogViewModelFactory dmpDialogViewModelFactory,
            IDMPLoginModel dmpLoginModel,
            IInstrumentLockService lockService) : base(synchronizationContext)
        {
            DMPDialogViewModelFactory = dmpDialogViewModelFactory;
            DMPLoginModel = dmpLoginModel;

            // The predicates make at most one command enabled at a time: login while logged out,
            // logout while logged in. Logout is additionally wrapped with the instrument lock
            // service.
            LoginCommand = CreateCommand(Login, () => !LoggedIn);
            LogoutCommand = CreateCommand(Logout, () => LoggedIn).WithLockService(lockService);

            LoginRequest = new InteractionRequest<IDMPLoginViewModel>();

            // Initial state is copied from the model here; later changes reach this view model
            // only through the LoggedInChanged event.
            LoggedIn = DMPLoginModel.LoggedIn;
            UserName = DMPLoginModel.LoggedInForUser;
            // Enabled when either online or offline mode is on in the global settings. The value
            // is read once and not refreshed afterwards.
            IsDMPEnabled = DMPGeneralSettings.DMPEnabled || DMPGeneralSettings.OfflineDMP;

            // Passes the handler attachment together with its matching detachment, both acting on
            // the model's LoggedInChanged event.
            DisposableAction(DMPLoginModel,
                d => d.Events.LoggedInChanged += OnLoggedInChanged,
                d => d.Events.LoggedInChanged -= OnLoggedInChanged);
        }

        private void InvalidateCommands()
        {
            LoginCommand.RaiseCanExecuteChanged();
            LogoutCommand.RaiseCanExecuteChanged();
        }

        private void Login()
        {
            LoginRequest.Raise(DMPDialogViewModelFactory.CreateLoginViewModel());
        }

        private void Logout()
        {
            // The cast is needed because the request is typed for IDMPLoginViewModel. The factory
            // shown returns a DMPAppConnectLoginViewModel for both login and logout, so the cast
            // holds for it.
            LoginRequest.Raise((IDMPLoginViewModel)DMPDialogViewModelFactory.CreateLogoutViewModel());
        }

        private void OnLoggedInChanged((bool signedIn, string userName) args)
        {
            // Queued to the synchronization context without waiting, so the bound properties
            // change on that context rather than on the thread that raised the event.
            Post(() => HandleLoggedInChanged(args.signedIn, args.userName), synchronously: false);
        }

        private void HandleLoggedInChanged(bool loggedIn, string userName)
        {
            // A posted update can run after the view model is disposed; in that case it is
            // discarded.
            if (IsDisposed)
            {
                return;
            }

            LoggedIn = loggedIn;
            UserName = userName;
            InvalidateCommands();
        }
    }
}
