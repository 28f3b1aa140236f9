/*
 * Holds a NavCamResolution created for the given beam object name and hands it out through
 * INavCamBeam; it keeps no other state.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
    internal class NavCamBeam : INavCamBeam
    {
        private INavCamResolution navCamResolution;

        public NavCamBeam(ISessionInformation sessionInfo, string beamObjectModelName)
        {
            navCamResolution = new NavCamResolution(sessionInfo, beamObjectModelName);
        }

        public INavCamResolution NavCamResolution => navCamResolution;
    }
}
