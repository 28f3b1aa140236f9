/*
 * Groups the imaging devices and creates the fluorescence microscope in its Initialize override,
 * passing the base's SessionInfo.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.ImagingDevices
{
    public class ImagingDevicesFunctionGroup : FunctionGroup, IImagingDevices
    {
        public IFluorescenceMicroscope FluorescenceMicroscope { get; private set; }

        public ImagingDevicesFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
            : base(configuration, sessionInfo)
        {
        }

        protected override void Initialize()
        {
            // FluorescenceMicroscope stays null until Initialize runs, and its private setter
            // means only this group assigns it.
            FluorescenceMicroscope = new FluorescenceMicroscope(SessionInfo);
        }
    }
}
