/*
 * Navigation-camera resolution that always reports itself available and stores the resolution as a
 * plain settable property, holding no session state.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
	internal class NavCamResolution : INavCamResolution
	{
		public NavCamResolution(ISessionInformation sessionInfo, string beamObjectModelName)
		{
		}

		public bool IsAvailable
		{
			get { return true; }
		}

		public ScanResolution Resolution { get; set; }
	}
}
