/*
 * Gives the shutter its own interface type, IRetractableMdShutter, while taking all insert,
 * retract and state behaviour unchanged from RetractableDetector; the manager creates it for a
 * child named Shutter.
 */
using Rendario.Applications.SAL.Infrastructure;
using SALXT = Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.RetractableDevices
{
    #region class RetractableMdShutter
    internal class RetractableMdShutter : RetractableDetector, IRetractableMdShutter
    {
        #region Constructors
        public RetractableMdShutter(SessionInformation sessionInfo, string objectModelName)
            : base(sessionInfo, objectModelName)
        {}

        #endregion

        #region properties
        #endregion

        #region methods
        #endregion
    }
    #endregion
}
