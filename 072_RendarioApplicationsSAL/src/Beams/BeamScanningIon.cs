/*
 * Ion-beam scanning that uses BeamScanningBase unchanged, so only the filtered system resolutions
 * are offered.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
	internal class BeamScanningIon : BeamScanningBase
	{
		public BeamScanningIon(ISessionInformation sessionInfo, string beamScanningObjectModelName)
			: base(sessionInfo, beamScanningObjectModelName)
		{
		}
	}
}
