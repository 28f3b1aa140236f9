/*
 * MD shutter wrapper that inherits all insert, retract, state and hint behaviour from
 * RetractableDetector and adds InsertNeeded from IRetractableMdShutter. RetractableDeviceManager
 * creates it for the child named Shutter.
 */
using RendarioXTIG = Rendario.XT.Instrument.gen;
using RendarioXTCG = Rendario.XT.Common.gen;
using System;
using Rendario.XT.Instrument.gen;
using Rendario.XT.Common.gen;
using Rendario.Applications.SAL.Infrastructure;
using RendarioRetractableDevice = Rendario.XT.Instrument.gen.IRetractableDevice;
using RendarioRetractableDeviceState = Rendario.XT.Instrument.gen.RetractableDeviceState;
using RendarioRetractableDetector = Rendario.XT.Instrument.gen.IRetractableDetector;

namespace Rendario.Applications.SAL.RetractableDevices
{
    class RetractableMdShutter : RetractableDetector, IRetractableMdShutter
    {
        /// <summary>
        /// Passes the session and object name straight to the detector base; nothing
        /// shutter-specific is set up.
        /// </summary>
        public RetractableMdShutter(SessionInformation sessionInfo, string objectModelName)
            : base(sessionInfo, objectModelName)
        {
        }
        public bool InsertNeeded(int viewIndex)
        {
            throw new NotImplementedException();   
        }
    }
}
