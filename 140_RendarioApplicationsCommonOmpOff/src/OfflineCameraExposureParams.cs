/*
 * Holds exposure settings for offline cameras, starting with an exposure time of 1 and the default
 * mode and pre-exposure times. The pre-exposure and pause ranges are constant at 0.1 to 10 in both
 * the out-parameter and RangeData forms, and the setters do not check values against these ranges.
 */
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Types;

namespace Rendario.Applications.Common.Omp.Offline
{
	internal class OfflineCameraExposureParams : ICameraExposureParams
	{
		public OfflineCameraExposureParams()
		{
			ExposureTime = 1;
		}

		public ExposureMode ExposureMode { get; set; }

		public double ExposureTime { get; set; }

		public void GetPreExposurePauseTimeRange(out double min, out double max)
		{
			min = 0.1;
			max = 10;
		}

		public RangeData<double> GetPreExposurePauseTimeRange()
		{
		    return new RangeData<double>(0.1, 10);
		}

		public void GetPreExposureTimeRange(out double min, out double max)
		{
			min = 0.1;
			max = 10;
		}

		public RangeData<double> GetPreExposureTimeRange()
		{
		    return new RangeData<double>(0.1, 10);
		}

		public double PreExposurePauseTime { get; set; }

		public double PreExposureTime { get; set; }
	}
}
