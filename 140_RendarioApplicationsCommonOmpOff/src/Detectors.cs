/*
 * Builds the detector lists once, in the constructor, and hands out the same list objects
 * afterwards. STEM detectors are kept only when their Name appears in
 * OfflineConfiguration.AvailableStemDetectors. Cameras come from the acquisition object, with the
 * FluCam appended, and the pixelating and EDX lists each hold one fixed detector.
 */
using Rendario.Applications.Common.Omp.Interface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rendario.Applications.Common.Omp.Offline
{
	internal class Detectors : OmpBaseOffline, IDetectors
	{
		public IList<ICameraDetector> Cameras { get; }

		public IList<IEdxDetector> EdxDetectors { get; }

		/// <summary>
		/// Returns a new empty array on each access, separate from the FluCam placed in Cameras.
		/// </summary>
		public IList<IFluCam> FluCams => Array.Empty<IFluCam>();

		public IList<IPixelatingDetector> PixelatingDetectors { get; }

		public IList<IScanningDetector> ScanningDetectors => throw new NotImplementedException("Obsolete: Use the StemDetectors property instead.");

		public IList<IStemDetector> StemDetectors { get; }

		public IDetector Item(Detector index)
		{
			throw new NotImplementedException();
		}

		public void RegisterOffloadingHandler(IOffloadingHandler offloadingHandler)
		{
			Log.Developer1.Information("RegisterOffloadingHandler requested.");
		}

		public Detectors(IAcquisition acquisition)
		{
			StemDetectors = new List<IStemDetector>(IncludeConfiguredStemDetectors(new OfflineHaadfDetector(), new OfflineDfSDetector(), new OfflineDf4Detector(), new OfflineDf2Detector(), new OfflineBfSDetector(), new OfflineBfDetector()));
			Cameras = new List<ICameraDetector>(acquisition.AvailableCameras)
			{
				acquisition.FindFluCam()
			};
			PixelatingDetectors = new List<IPixelatingDetector>
			{
				new OfflineEmpadDetector()
			};
			EdxDetectors = new List<IEdxDetector>
			{
				new OfflineSuperXDetector()
			};
		}

		/// <summary>
		/// Matches names ignoring case, so a configured "haadf" keeps a detector whose Name is
		/// "HAADF". The filter is lazy, but the constructor copies it into a List, so the
		/// configuration is read once per instance and the detector order follows the argument
		/// order.
		/// </summary>
		private static IEnumerable<IStemDetector> IncludeConfiguredStemDetectors(params IStemDetector[] stemDetectors)
		{
			IEnumerable<string> availableStemDetectorNames = OfflineConfiguration.AvailableStemDetectors;
			return stemDetectors.Where((IStemDetector c) => availableStemDetectorNames.Contains(c.Name, StringComparer.InvariantCultureIgnoreCase));
		}
	}
}
