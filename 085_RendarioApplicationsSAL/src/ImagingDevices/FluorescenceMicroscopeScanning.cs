/*
 * Reads and writes the image resolution of the infrared-beam scanning node through
 * FluorescenceMicroscopeImageSettings, one object-model call per direction.
 */
using Rendario.Applications.SAL.SharedDataTypes;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.ImagingDevices
{
    public class FluorescenceMicroscopeScanning : ObjectModelObject
    {
        private const string microscopeScanningName = "Instrument.Beams.InfraredBeam.Scanning";
        private readonly IScanning OMFluorescenceMicroscopeScanning;

        public FluorescenceMicroscopeScanning(ISessionInformation sessionInfo)
            : base(sessionInfo, microscopeScanningName)
        {
            OMFluorescenceMicroscopeScanning = GetOMObject<IScanning>();
        }

        public void SetImageSettings(FluorescenceMicroscopeImageSettings settings)
        {
            // Width, height and DepthInRealBits are sent together in one call rather than set one
            // by one.
            OMFluorescenceMicroscopeScanning.SetResolution(settings.Width, settings.Height, settings.DepthInRealBits);
        }

        public FluorescenceMicroscopeImageSettings GetImageSettings()
        {
            // All three values come from one call and are packed into a new settings object, so a
            // change made through it reaches the device only via SetImageSettings.
            OMFluorescenceMicroscopeScanning.GetResolution(
                out var width,
                out var height,
                out var realDepth);
            return new FluorescenceMicroscopeImageSettings(width, height, realDepth);
        }
    }
}
