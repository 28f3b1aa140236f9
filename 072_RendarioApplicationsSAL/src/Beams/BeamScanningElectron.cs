/*
 * Electron-beam scanning with no members of its own; it takes its extended resolution list from
 * BeamScanningLargeImageBase.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
	internal class BeamScanningElectron : BeamScanningLargeImageBase
	{
		public BeamScanningElectron(ISessionInformation sessionInfo, string beamScanningObjectModelName)
			: base(sessionInfo, beamScanningObjectModelName)
		{
		}
	}
}
