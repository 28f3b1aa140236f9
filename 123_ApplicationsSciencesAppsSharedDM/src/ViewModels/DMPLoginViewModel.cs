/*
 * Notification content for a login dialog. It listens to the login model's LoggedInChanged event
 * and, on the synchronization context, copies the user name. After a successful login it sets
 * LoginSuccessful to true, while a logout changes UserName but leaves LoginSuccessful as it was.
 * Content, Title, the control factory and the success and cancel callbacks are only stored here
 * for others to read.
 */
using System;
using System.Threading;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Interfaces;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Resources;
using Applications.SciencesAppsShared.Infrastructure.Common.Extensions;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Prism.Interactivity.InteractionRequest;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.ViewModels
{
    public sealed class DMPLoginViewModel : ViewModelBase, INotification
    {
        private IDMPLoginModel DMPLoginModel { get; }

        public object Content { get; set; }

        public IDMPLoginUserControlFactory DMPLoginUserControlFactory { get; }

        public string UserName { get; set; }

        public Action<DMPLoginViewModel> LoginSuccessfulAction { get; set; }

        public Action<DMPLoginViewModel> LoginCancelledAction { get; set; }

        /// <summary>
        /// Null until a login succeeds, and this class only ever sets it to true.
        /// </summary>
        public bool? LoginSuccessful
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public string Title { get; set; } = Strings.string_DMP_Login;

        public DMPLoginViewModel(SynchronizationContext synchronizationContext, IDMPLoginUserControlFactory dmpLoginUserControlFactory, IDMPLoginModel dmpLoginModel) :
            base(synchronizationContext)
        {
            DMPLoginUserControlFactory = dmpLoginUserControlFactory;
            DMPLoginModel = dmpLoginModel;

            DMPLoginModel.Events.LoggedInChanged += OnLoggedInChanged;
        }

        protected override void Dispose(bool disposing)
        {
            if (IsDisposed)
            {
                return;
            }

            if (disposing)
            {
                // Detaching stops the login model's event from keeping a reference to this view
                // model.
                DMPLoginModel.Events.LoggedInChanged -= OnLoggedInChanged;
            }

            base.Dispose(disposing);
        }

        private void OnLoggedInChanged((bool loggedIn, string userName) args)
        {
            SynchronizationContext.Post(() =>
            {
                // Events that arrive after disposal are ignored.
                if (IsDisposed)
                {
                    return;
                }

                UserName = args.userName;

                if (args.loggedIn)
                {
                    LoginSuccessful = true;
                }
            });
        }
    }
}
