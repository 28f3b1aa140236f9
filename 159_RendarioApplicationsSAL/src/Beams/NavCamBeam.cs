/*
 * Exposes a nav cam beam's resolution setting through a NavCamResolution built once from the
 * beam's object model name; the NavCamResolution property returns that same instance on every
 * read.
 */
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
    internal class NavCamBeam : INavCamBeam
    {
        #region members

        private INavCamResolution navCamResolution;
        #endregion

        public NavCamBeam(ISessionInformation sessionInfo, string beamObjectModelName)
        {
            navCamResolution = new NavCamResolution(sessionInfo, beamObjectModelName);
          
        }

        public INavCamResolution NavCamResolution
        {
            get { return navCamResolution; }
        }
    }
}
