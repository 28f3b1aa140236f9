/*
 * Describes readout settings for offline cameras: a fixed maximum area, a current area, a
 * frame-rate list holding only 1.0, one binning mode and a list of square binnings built from the
 * maximum binning. The Binning setter accepts only entries of that list, so the list must be
 * filled before Binning is first assigned.
 */
using System.Drawing;
using Rendario.Applications.Common.Omp.Interface;
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.Common.Omp.Interface.Types;

namespace Rendario.Applications.Common.Omp.Offline
{
	internal class OfflineCameraReadoutParams : ICameraReadoutParams
	{
		private readonly Rectangle _maxArea;
		private IResolution _binning;

		private readonly List<BinningMode> _binningModes = new List<BinningMode>();
		private readonly List<double> _frameRates = new List<double>();
		private readonly List<IResolution> _supportedBinnings = new List<IResolution>();
		private readonly List<int> _binnings = new List<int>();

		public OfflineCameraReadoutParams(Rectangle maxArea, int maxBinning)
		{
			_maxArea = maxArea;
			// The starting area is 2048 by 2048 whatever maxArea is, and the Area setter applies
			// no check against MaxArea.
			Area = new Rectangle(0, 0, 2048, 2048);
			_binningModes.Add(BinningMode.Normal);
			_frameRates.Add(1.0);

			// Doubling from 1 yields powers of two up to maxBinning: 4 gives 1, 2 and 4, 8 gives
			// 1, 2, 4 and 8, and 3 gives 1 and 2. A maxBinning below 1 leaves the list empty, so
			// the First call below throws.
			for (int value = 1; value <= maxBinning; value <<= 1)
			{
				_supportedBinnings.Add(new Resolution(value, value));
				_binnings.Add(value);
			}

			Binning = _supportedBinnings.First();
		}

		public Rectangle Area { get; set; }

		public CameraReadoutArea FixedReadoutArea { get; set; }

		public IResolution Binning
		{
			get { return _binning; }
			set 
			{
				// A value not found in SupportedBinnings throws CameraAcqParamsException, and the
				// previous binning is kept.
				if (!SupportedBinnings.Contains(value))
				{
					throw new CameraAcqParamsException("Binning value not supported '" + value + "'.");
				}
				_binning = value;
			}
		}

		public double FrameRate { get; set; }

		public bool IntermediateImages { get; set; }


		public Rectangle MaxArea
		{
			get { return _maxArea; }
		}

		public IList<BinningMode> SupportedBinningModes
		{
			get { return _binningModes; }
		}

		public IList<IResolution> SupportedBinnings
		{
			get { return _supportedBinnings; }
		}

		public IList<double> SupportedFrameRates
		{
			get { return _frameRates; }
		}
		
		public ICameraDetector CameraDetector
		{
			get
			{
				throw new System.NotImplementedException("Not implemented for this camera.");
			}
		}
	}
}
