/*
 * Handles a Prism interaction request by opening a dataset selection dialog, choosing the online
 * or offline version from the type of the context. The online path builds the window from the view
 * model's settings and hands the chosen activity, status and dialog result back to the view model.
 * The offline path shows a dialog bound to the view model and returns nothing directly.
 */
using System.Windows;
using System.Windows.Automation;
using System.Windows.Interactivity;
using DmpLibraryAthenaAppConnect;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Resources;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Interfaces;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Offline;
using Prism.Interactivity.InteractionRequest;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Interactivity
{
    public sealed class DMPSelectDatasetWindowAction : TriggerAction<FrameworkElement>
    {
        protected override void Invoke(object parameter)
        {
            // Requests that arrive before the associated element has loaded are dropped, not
            // queued.
            if (!AssociatedObject.IsLoaded)
            {
                return;
            }

            var notification = ((InteractionRequestedEventArgs)parameter).Context;

            // Contexts that match neither interface are ignored.
            switch (notification)
            {
                case IDMPAppConnectDataSelectionViewModel appConnectDataSelectionViewModel:
                    HandleAppConnectDataSelectionViewModel(appConnectDataSelectionViewModel);
                    break;
                case IDMPOfflineDataSelectionViewModel offlineDataSelectionViewModel:
                    HandleOfflineDataSelectionViewModel(offlineDataSelectionViewModel);
                    break;
            }
        }

        private static void HandleAppConnectDataSelectionViewModel(IDMPAppConnectDataSelectionViewModel appConnectDataSelectionViewModel)
        {
            using var athenaDatasetWindow = new AthenaDatasetWindow(appConnectDataSelectionViewModel.DMPUri,
                                                                    appConnectDataSelectionViewModel.Tokens)
            {
                Title = Strings.string_DMPCommercialName,
                Owner = Application.Current.MainWindow,
                InstantiableElementsTypeNames = appConnectDataSelectionViewModel.InstantiableElementsTypeNames,
                SelectableElementTypeNames = appConnectDataSelectionViewModel.SelectableElementTypeNames,
                PreviousSelection = appConnectDataSelectionViewModel.LastSelection,
                RecentActivitiesTypeNames = appConnectDataSelectionViewModel.RecentElementTypeNames,
                DefaultElementName = appConnectDataSelectionViewModel.SessionName,
            };

            try
            {
                athenaDatasetWindow.SetValue(AutomationProperties.AutomationIdProperty, "CommonAutomationIdentifiersDMPAppConnectSelectDatasetDialog");

                // The window is connected to the parameters service before Left is read, so a
                // position the service applies can be seen below.
                appConnectDataSelectionViewModel.WindowParametersService.ConnectToWindow(athenaDatasetWindow, false);
                // If Left is still NaN, no position was applied and the window centers on its
                // owner; otherwise Manual keeps the applied position.
                athenaDatasetWindow.WindowStartupLocation = double.IsNaN(athenaDatasetWindow.Left) ? WindowStartupLocation.CenterOwner : WindowStartupLocation.Manual;
                var result = athenaDatasetWindow.ShowDialog();
                appConnectDataSelectionViewModel.DatasetSelectionWindowResult(athenaDatasetWindow.Activity, athenaDatasetWindow.Status, result == true);
            }
            finally
            {
                // The finally block disconnects the service even if ShowDialog or the result
                // callback throws, and it runs before the using declaration disposes the window.
                appConnectDataSelectionViewModel.WindowParametersService.DisconnectFromWindow(athenaDatasetWindow);
            }
        }

        private static void HandleOfflineDataSelectionViewModel(IDMPOfflineDataSelectionViewModel dmpOfflineDataSelectionViewModel)
        {
            // The view model is the DataContext, so the offline dialog reports back through
            // bindings; unlike the login handlers, nothing is disposed here.
            var dialog = new DMPOfflineDataSelectionDialog
            {
                Owner = Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                DataContext = dmpOfflineDataSelectionViewModel,
            };

            dialog.ShowDialog();
        }
    }
}
