/*
 * Opens a modal add-dataset dialog when a Prism interaction request fires. The dialog is owned by
 * the window whose view model is DMPDataSelectionViewModel and is bound to the request's context.
 */
using System.Windows;
using System.Windows.Interactivity;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Dialogs;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.ViewModels;
using Applications.SciencesAppsShared.InfrastructureWpf.Windows;
using Prism.Interactivity.InteractionRequest;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Interactivity
{
    public sealed class DMPAddDatasetWindowAction : TriggerAction<FrameworkElement>
    {
        protected override void Invoke(object parameter)
        {
            // The cast throws InvalidCastException if the trigger passes anything other than
            // InteractionRequestedEventArgs.
            var confirmation = (InteractionRequestedEventArgs) parameter;

            var dialogWindow = new DMPAddDatasetDialog
            {
                Owner = WindowUtils.GetWindowViaViewModel<DMPDataSelectionViewModel>(),
                DataContext = confirmation.Context
            };
            // ShowDialog blocks until the dialog closes.
            dialogWindow.ShowDialog();
        }
    }
}
