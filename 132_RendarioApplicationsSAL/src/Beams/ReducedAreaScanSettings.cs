/*
 * Concrete reduced-area scan settings with no additions; it passes the session, beam scanning node
 * name and supported colour depths to the base.
 */
using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
	internal class ReducedAreaScanSettings : ReducedAreaScanSettingsBase
	{
		public ReducedAreaScanSettings(ISessionInformation sessionInfo, string beamScanningObjectName, IList<int> platformSupportedColorDepths)
			: base(sessionInfo, beamScanningObjectName, platformSupportedColorDepths)
		{
		}
	}
}
