/*
 * Shuttering settings for offline cameras. The mode starts as LensSeparated, which is the only
 * entry in the supported list, so ToSharedAcquisition reports PreExposureSupported as false while
 * the list is unchanged.
 */
using System.Collections.Generic;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Types;

namespace Rendario.Applications.Common.Omp.Offline
{
	internal class OfflineCameraShuttingParams : ICameraShutteringParams
	{
		public ShutteringMode ShutteringMode { get; set; } = ShutteringMode.LensSeparated;

		public IList<ShutteringMode> SupportedShutteringModes { get; } = new List<ShutteringMode>()
		{
			ShutteringMode.LensSeparated
		};
	}
}
