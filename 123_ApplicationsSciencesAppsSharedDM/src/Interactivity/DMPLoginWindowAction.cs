/*
 * Handles a Prism interaction request by choosing what to do from the type of the request's
 * context: show an online login window, show an offline login dialog, or log out offline with no
 * UI. Each handler passes the outcome back to its view model and then calls
 * DisposeUtils.TryDispose on it.
 */
using System.Windows;
using System.Windows.Automation;
using System.Windows.Interactivity;
using DmpLibraryAthenaAppConnect;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Resources;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Interfaces;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Offline;
using JalsaFen.Core.Utilities.Dispose;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Interactivity
{
    public sealed class DMPLoginWindowAction : TriggerAction<FrameworkElement>
    {
        protected override void Invoke(object parameter)
        {
            // The parameter is cast to Prism's InteractionRequestedEventArgs, and its Context
            // carries the view model that selects the handler.
            var notification = ((Prism.Interactivity.InteractionRequest.InteractionRequestedEventArgs)parameter).Context;

            // Cases are tested in order, so a context implementing more than one of these
            // interfaces goes to the first match; contexts of any other type are ignored.
            switch (notification)
            {
                case IDMPAppConnectLoginViewModel appConnectLoginViewModel:
                    HandleAppConnectLoginViewModel(appConnectLoginViewModel);
                    break;
                case IDMPOfflineLoginViewModel loginViewModel:
                    HandleOfflineLoginViewModel(loginViewModel);
                    break;
                case IDMPOfflineLogoutViewModel logoutViewModel:
                    HandleOfflineLogoutViewModel(logoutViewModel);
                    break;
            }
        }

        private static void HandleAppConnectLoginViewModel(IDMPAppConnectLoginViewModel appConnectLoginViewModel)
        {
            // The using declaration disposes the window when the method ends, after Tokens and
            // Status have been read from it.
            using var athenaLoginWindow =
                new AthenaLoginWindow(appConnectLoginViewModel.DMPUri, appConnectLoginViewModel.ExecuteLogIn)
                {
                    Title = Strings.string_DMPCommercialName,
                    Owner = Application.Current.MainWindow,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner,
                };

            athenaLoginWindow.SetValue(AutomationProperties.AutomationIdProperty, "CommonAutomationIdentifiersDMPAppConnectLogInDialog");
            var result = athenaLoginWindow.ShowDialog();


            // ShowDialog returns bool?, so comparing with true turns both null and false into
            // false.
            appConnectLoginViewModel.LoginWindowResult(athenaLoginWindow.Tokens, athenaLoginWindow.Status, result == true);

            DisposeUtils.TryDispose(appConnectLoginViewModel);
        }

        private static void HandleOfflineLoginViewModel(IDMPOfflineLoginViewModel loginViewModel)
        {
            // A non-null LoginSuccessful means an earlier request already settled the login, so a
            // repeated request returns here instead of opening the dialog again.
            if (loginViewModel.LoginSuccessful != null)
            {
                // Prevent second login dialog
                return;
            }
            var dialog = new DMPOfflineLoginDialog(loginViewModel.DMPLoginUserControlFactory)
            {
                Owner = Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                DataContext = loginViewModel,
            };

            dialog.ShowDialog();
            // If the dialog closed without a successful login, null becomes false, so the guard
            // above also stops later requests; a true value set during login is kept.
            loginViewModel.LoginSuccessful ??= false;
            DisposeUtils.TryDispose(loginViewModel);
        }

        private static void HandleOfflineLogoutViewModel(IDMPOfflineLogoutViewModel logoutViewModel)
        {
            // Show nothing, just log us out
            logoutViewModel.HandleLogout();

            DisposeUtils.TryDispose(logoutViewModel);
        }
    }
}
