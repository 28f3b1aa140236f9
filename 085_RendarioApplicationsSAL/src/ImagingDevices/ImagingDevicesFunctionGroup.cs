/*
 * Exposes the fluorescence microscope as the imaging-devices function group.
 * FluorescenceMicroscope stays null until Initialize runs, which creates it from the session
 * information.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.XT.ViewServer.gen;

namespace Rendario.Applications.SAL.ImagingDevices
{
    public class ImagingDevicesFunctionGroup : FunctionGroup, IImagingDevices
    {
        public ImagingDevicesFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
            : base(configuration, sessionInfo)
        {
        }

        public IFluorescenceMicroscope FluorescenceMicroscope { get; private set; }

        protected override void Initialize()
        {
            FluorescenceMicroscope = new FluorescenceMicroscope(SessionInfo);
        }
    }
}
