/*
 * Exposes one FluorescenceMicroscope, created in the constructor from the FunctionGroup base's
 * SessionInfo; the property is set only there.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common;

namespace Rendario.Applications.SAL.ImagingDevices
{
    public class ImagingDevicesFunctionGroup : FunctionGroup, IImagingDevices
    {
        public ImagingDevicesFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
            : base(configuration, sessionInfo)
        {
            this.FluorescenceMicroscope = new FluorescenceMicroscope(this.SessionInfo);
        }

        public IFluorescenceMicroscope FluorescenceMicroscope { get; private set; }
    }
}
