/*
 * Binds four fluorescence-microscope controls to named object-model items: camera gain and LED
 * brightness as percentage floats, exposure time as a Time float, and LED emission as a boolean.
 * Each class only forwards the session and object name to its generic base and adds the interface
 * it exposes.
 */
using Rendario.Applications.SAL.SharedDataTypes;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.ImagingDevices
{
    internal class CameraGain : ObjectModelControlItemFloat<Percent>, SAL.FluorescenceMicroscope.ICameraGain
    {
        public CameraGain(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    internal class CameraExposureTime : ObjectModelControlItemFloat<Time>, SAL.FluorescenceMicroscope.ICameraExposureTime
    {
        public CameraExposureTime(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    internal class LedBrightness : ObjectModelControlItemFloat<Percent>, SAL.FluorescenceMicroscope.ILedBrightness
    {
        public LedBrightness(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// Uses the boolean control base rather than a float base, so it has no quantity type.
    /// </summary>
    internal class LedEmissionIsOn : ObjectModelControlItemBoolean, SAL.FluorescenceMicroscope.ILedEmissionIsOn
    {
        public LedEmissionIsOn(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
