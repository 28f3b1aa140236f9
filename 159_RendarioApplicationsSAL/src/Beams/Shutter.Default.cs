/*
 * Extends the retractable device behavior for a shutter with one extra control: an automatic-mode
 * boolean bound to the object model child "<objectModelName>.IsAutomaticModeOn". The child wrapper
 * is created once in the constructor and returned as-is by the IsAutomaticModeOn property.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.RetractableDevices;

namespace Rendario.Applications.SAL.Beams
{
    internal class Shutter : RetractableDevice, IShutter
    {
        #region members

        private const string isAutomaticModeOnName = "IsAutomaticModeOn";

        private readonly ShutterIsAutomaticModeOn isAutomaticModeOn;

        #endregion

        #region constructors

        public Shutter(SessionInformation sessionInfo, string objectModelName) : base(sessionInfo, objectModelName)
        {
            var isAutomaticModeOnObjectModelName = string.Format("{0}.{1}", objectModelName, isAutomaticModeOnName);
            // The cast makes the session-based ShutterIsAutomaticModeOn constructor the chosen
            // overload, rather than the one taking object.
            this.isAutomaticModeOn = new ShutterIsAutomaticModeOn((ISessionInformation)sessionInfo, isAutomaticModeOnObjectModelName);
        }
        
        #endregion

        #region properties


        /// <summary>
        /// Gets a value indicating whether this instance is automatic mode on.
        /// </summary>
        public IShutterIsAutomaticModeOn IsAutomaticModeOn
        {
            get { return isAutomaticModeOn; }
        }

        #endregion
    }
}
