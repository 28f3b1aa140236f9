/*
 * Treats the shutter as a RetractableDetector, so insert, retract, state and connected-detector
 * queries all come from its base classes.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using xTInstrument;

namespace Rendario.Applications.SAL.RetractableDevices
{
    internal class RetractableMdShutter : RetractableDetector, IRetractableMdShutter
    {
        public RetractableMdShutter(SessionInformation sessionInfo, string objectModelName) : base(sessionInfo, objectModelName)
        {
            
        }
        public bool InsertNeeded(int viewIndex)
        {
            throw new NotImplementedException();
        }
    }
}
