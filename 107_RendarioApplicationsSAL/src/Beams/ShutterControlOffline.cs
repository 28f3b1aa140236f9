/*
 * Presents the beam shutter to the offline client as a BeamShutter retractable device with no
 * session. It reports itself unavailable and offers no automatic-mode object.
 */
using Rendario.Applications.SAL.Beams;
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.RetractableDevices;


namespace Rendario.Applications.SAL.Beams
{
    /// <summary>
    /// Implementation of the beam shutter access.
    /// </summary>
    class ShutterControlOffline : RetractableDevice, IShutter
    {
        /// <summary>
        /// Constructor for ShutterControl class.
        /// </summary>
        public ShutterControlOffline()
            : base(null, RetractableDeviceType.BeamShutter)
        {
        }

        /// <inheritdoc/>
        public bool IsAvailable
        {
            get
            {
                return false;
            }
        }

        public IShutterIsAutomaticModeOn IsAutomaticModeOn
        {
            get
            {
                // Callers must check for null before using the automatic-mode object.
                return null;
            }
        }
    }
}
