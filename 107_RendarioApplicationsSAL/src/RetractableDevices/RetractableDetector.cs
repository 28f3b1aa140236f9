/*
 * Maps a detector-style device to the detector it carries. ETD, LGD, IRBeam and BSE each return a
 * one-item list of the matching DetectorType, and any other type returns an empty list.
 */
using System.Collections.Generic;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.RetractableDevices
{
    class RetractableDetector : RetractableDevice, IRetractableDetector
    {
        public RetractableDetector(SessionInformation sessionInfo, RetractableDeviceType deviceType) : base(sessionInfo, deviceType)
        {
        }

        public IEnumerable<DetectorType> GetConnectedDetectors()
        {
            if (DeviceType == RetractableDeviceType.ETD)
                return new List<DetectorType> { DetectorType.ETD };
            else if (DeviceType == RetractableDeviceType.LGD)
                return new List<DetectorType> { DetectorType.LGD };
            else if (DeviceType == RetractableDeviceType.IRBeam)
                return new List<DetectorType> { DetectorType.IRBeam };
            else if (DeviceType == RetractableDeviceType.BSE)
                return new List<DetectorType> { DetectorType.BSE };
            // Reached, for example, by the MassiveDenseShutter device, because
            // RetractableMdShutter inherits this method.
            return new List<DetectorType> { };
        }
    }
}
