/*
 * Shutter device that inherits detector insert/retract behaviour, so it lists no connected
 * detectors. InsertNeeded returns false for any view index.
 */
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.RetractableDevices
{
    class RetractableMdShutter : RetractableDetector, IRetractableMdShutter
    {
        public RetractableMdShutter(SessionInformation sessionInfo, RetractableDeviceType type) : base(sessionInfo, type)
        {
        }

        public bool InsertNeeded(int viewIndex)
        {
            return false;
        }
    }
}
