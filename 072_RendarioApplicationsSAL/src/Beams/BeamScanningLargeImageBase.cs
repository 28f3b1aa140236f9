/*
 * Scanning variant whose Resolutions list appends three fixed large square sizes to the filtered
 * system list. Everything else comes from BeamScanningBase.
 */
using Rendario.Applications.SAL.Infrastructure;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Rendario.Applications.SAL.Beams
{
	internal class BeamScanningLargeImageBase : BeamScanningBase
	{
		public BeamScanningLargeImageBase(ISessionInformation sessionInfo, string beamScanningObjectModelName)
			: base(sessionInfo, beamScanningObjectModelName)
		{
		}
		
		/// <summary>
		/// Builds a new list on each read: the system entries first, then 3072, 4096 and 8192
		/// squares. These skip the IncludeResolution width limit, get no exception wrapping, and
		/// are not checked for duplicates.
		/// </summary>
		public override IList<ScanResolution> Resolutions
		{
			get
			{
				return new ReadOnlyCollection<ScanResolution>(new List<ScanResolution>(base.DoGetResolutions()) { 
					new ScanResolution(3072, 3072),
					new ScanResolution(4096,4096),
					new ScanResolution(8192,8192)});
			}
		}
	}
}
