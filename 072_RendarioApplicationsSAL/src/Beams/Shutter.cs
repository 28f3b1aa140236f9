/*
 * A retractable device that also exposes the shutter's automatic-mode flag as a boolean control
 * item at "<shutter name>.IsAutomaticModeOn". Device behavior comes from RetractableDevice, and
 * the constructor takes the concrete SessionInformation rather than the interface.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.RetractableDevices;

namespace Rendario.Applications.SAL.Beams
{
    internal class Shutter : RetractableDevice, IShutter
    {
        private const string isAutomaticModeOnName = "IsAutomaticModeOn";
        private readonly ShutterIsAutomaticModeOn isAutomaticModeOn;

        public Shutter(SessionInformation sessionInfo, string objectModelName) : base(sessionInfo, objectModelName)
        {
            var isAutomaticModeOnObjectName = string.Format("{0}.{1}", objectModelName, isAutomaticModeOnName);
            this.isAutomaticModeOn = new ShutterIsAutomaticModeOn(sessionInfo, isAutomaticModeOnObjectName);
        }

        public IShutterIsAutomaticModeOn IsAutomaticModeOn => isAutomaticModeOn;
    }
}
