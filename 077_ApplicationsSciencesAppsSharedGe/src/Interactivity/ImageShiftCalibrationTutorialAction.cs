/*
 * Opens the image shift calibration tutorial as a single non-modal window owned by the main
 * window. Repeated triggers reuse and re-show the open window, and once it closes, the next
 * trigger builds a fresh one.
 */
using System.Windows;
using System.Windows.Interactivity;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.PrepareAndCalibrateImageShift;
using Prism.Interactivity.InteractionRequest;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Interactivity
{
    public sealed class ImageShiftCalibrationTutorialAction : TriggerAction<FrameworkElement>
    {
        private ImageShiftCalibrationTutorialWindow _tutorialWindow;

        protected override void Invoke(object parameter)
        {
            // The cast assumes the trigger passes InteractionRequestedEventArgs whose Context is
            // the tutorial notification; any other parameter type throws InvalidCastException.
            InteractionRequestedEventArgs args = (InteractionRequestedEventArgs)parameter;

            if (_tutorialWindow == null)
            {
                _tutorialWindow = new ImageShiftCalibrationTutorialWindow((ImageShiftCalibrationTutorialNotification)args.Context)
                {
                    Owner = Application.Current.MainWindow
                };
                // A closed WPF window cannot be shown again, so dropping the reference here is
                // what lets the next Invoke create a new window instead of failing in Show.
                _tutorialWindow.Closed += (s,e) =>
                {
                    _tutorialWindow = null;
                };
            }

            _tutorialWindow.Show();
        }
    }
}
