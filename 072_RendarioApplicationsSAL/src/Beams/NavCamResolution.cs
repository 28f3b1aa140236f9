/*
 * Adapts the "<beam>.Resolution" object-model item to INavCamResolution. Availability comes from
 * the object-model wrapper, and resolution reads and writes go to OMObjectNavCamResolution, which
 * throws SALBeamsException for both.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
    internal class NavCamResolution : INavCamResolution
    {
        private readonly OMObjectNavCamResolution resolution;

        public NavCamResolution(ISessionInformation sessionInfo, string beamObjectModelName)
        {
            resolution = new OMObjectNavCamResolution(sessionInfo, $"{beamObjectModelName}.Resolution");
        }

        public bool IsAvailable => resolution.IsAvailable;

        public ScanResolution Resolution
        {
            get => resolution.GetResolution();
            set => resolution.SetResolution(value);
        }
    }
}
