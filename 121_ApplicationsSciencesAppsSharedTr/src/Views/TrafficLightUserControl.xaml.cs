using System.Reflection;

namespace Applications.SciencesAppsShared.TrafficLight.UserInterfaceWpf.Views
{
    /// <summary>
    /// Interaction logic for TrafficLightUserControl.xaml
    /// </summary>
    public partial class TrafficLightUserControl
    {
        public TrafficLightUserControl()
        {
            InitializeComponent();

            SetUpTlPopUpMovementWithPlacementTarget();
        }

        /// <summary>
        /// Adjust the position of the TrafficLightPopUp with the position of its target. Currently the UpdatePosition method of the popup is only
        /// refreshed if the placement target of the popup changes as the Popup does not support being bound to a property.
        /// </summary>
        private void SetUpTlPopUpMovementWithPlacementTarget()
        {
            // ReSharper disable once PossibleNullReferenceException
            var mainWindow = System.Windows.Application.Current.MainWindow;
            // MainWindow can be null if this control is built before the main window is set; the
            // popup then does not follow window moves.
            if (mainWindow != null)
            {
                // The handler is attached to the main window and never detached, so it lives as
                // long as that window.
                mainWindow.LocationChanged += (d, e) =>
                {
                    if (TrafficLightPopUp.IsOpen)
                    {
                        // Popup.UpdatePosition is non-public, so it is looked up by reflection; if
                        // it is not found the popup simply stays where it was.
                        var updatePosition = typeof (System.Windows.Controls.Primitives.Popup).GetMethod("UpdatePosition", BindingFlags.Instance | BindingFlags.NonPublic);
                        if (updatePosition != (MethodInfo) null)
                        {
                            updatePosition.Invoke(TrafficLightPopUp, null);
                        }
                    }
                };
            }
        }
    }
}
