/*
 * Retractable device that can also report which detector is attached to its port.
 */
using System.Collections.Generic;
using xTInstrument;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.RetractableDevices
{
    internal class RetractableDetector : RetractableDevice, IRetractableDetector
    {
        public RetractableDetector(SessionInformation sessionInfo, string objectModelName) : base(sessionInfo, objectModelName)
        {

        }

        /// <summary>
        /// Returns a one-element list holding the converted connected-detector type, or an empty
        /// list when OMObject is not an xT IRetractableDetector. It never returns null.
        /// </summary>
        public IEnumerable<DetectorType> GetConnectedDetectors()
        {
            if (OMObject is xTInstrument.IRetractableDetector)
            {
                xTInstrument.IRetractableDetector detector = (xTInstrument.IRetractableDetector)OMObject;
                return new List<DetectorType>() { DetectorTypeHelper.GetSALDetectorType(detector.GetConnected()) };
            }
            return new List<DetectorType>();
        }
    }
}
