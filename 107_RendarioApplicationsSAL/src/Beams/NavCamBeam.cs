/*
 * Navigation-camera beam that creates one NavCamResolution at construction, passing on the session
 * and the beam object-model name, and exposes that same instance.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
	public class NavCamBeam : INavCamBeam
	{
		private INavCamResolution navCamResolution;

		public NavCamBeam(ISessionInformation sessionInfo, string beamObjectModelName)
		{
			this.navCamResolution = new NavCamResolution(sessionInfo, beamObjectModelName);
		}

		public INavCamResolution NavCamResolution
		{
			get { return this.navCamResolution; }
		}
	}
}
