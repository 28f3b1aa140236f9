using System;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;
using System.Drawing;
using Rendario.Applications.Common.Omp.Interface.HelperClasses;
using Rendario.Applications.Common.Types;

namespace Rendario.Applications.Common.Omp.Offline
{
	/// <summary>
	/// Base class for all camera acquisitions
	/// </summary>
	/// <typeparam name="TCameraDetector"></typeparam>
	internal class OfflineCameraAcqParams<TCameraDetector> : ICameraAcqParams where TCameraDetector : class, ICameraDetector
	{
		/// <summary>
		/// Gets or protected sets the exposure.
		/// </summary>
		public ICameraExposureParams Exposure { get; protected set; }

		/// <summary>
		/// Gets or protected sets the readout.
		/// </summary>
		public ICameraReadoutParams Readout { get; protected set; }

		/// <summary>
		/// Gets or protected sets the shuttering.
		/// </summary>
		public ICameraShutteringParams Shuttering { get; protected set; }

		/// <summary>
		/// Gets the camera detector.
		/// </summary>
		/// <value>
		/// The camera detector.
		/// </value>
		public ICameraDetector CameraDetector { get { return ConcreteCameraDetector; } }

		/// <summary>
		/// Gets the concrete camera detector.
		/// </summary>
		/// <value>
		/// The concrete camera detector.
		/// </value>
		protected TCameraDetector ConcreteCameraDetector { get; }

		/// <summary>
		/// Initializes a new instance of the <see cref="OfflineCameraAcqParams{TCameraDetector}"/> class.
		/// </summary>
		/// <param name="cameraDetector">The camera detector.</param>
		/// <param name="maxBinning">The maximum binning.</param>
		/// <param name="maxReadout">The maximum readout.</param>
		/// <exception cref="System.ArgumentNullException"></exception>
		public OfflineCameraAcqParams(TCameraDetector cameraDetector, int maxBinning = 4, int maxReadout = 4096)
		{
			// The detector is required because CameraDetector returns it without further checks.
			if (cameraDetector == null)
			{
				throw new ArgumentNullException(nameof(cameraDetector));
			}

			ConcreteCameraDetector = cameraDetector;

			Exposure = new OfflineCameraExposureParams();
			// The maximum area is square, maxReadout on each side; binnings are powers of two up
			// to maxBinning.
			Readout = new OfflineCameraReadoutParams(new Rectangle(0, 0, maxReadout, maxReadout), maxBinning);
			Shuttering = new OfflineCameraShuttingParams();
		}

		/// <summary>
		/// Gets the exposure time range.
		/// </summary>
		/// <param name="min">The min.</param>
		/// <param name="max">The max.</param>
		[Obsolete("Use overload function with RangeData return type instead of min and max")]
		public void GetExposureTimeRange(out double min, out double max)
		{
			// This obsolete overload reports a 10 second maximum, while the RangeData overload
			// reports 100 seconds.
			min = 0.1;
			max = 10.0;
		}

		/// <summary>
		/// Gets the exposure time range.
		/// </summary>
		/// <returns></returns>
		public RangeData<double> GetExposureTimeRange()
		{
			return new RangeData<double>(0.1, 100.0);
		}

		/// <summary>
		/// Froms the shared acquisition.
		/// </summary>
		/// <param name="acquisitionSettings">The aqcuisition setting.</param>
		public virtual void FromSharedAcquisition(Rendario.SharedObjects.Acquisition acquisitionSettings)
		{
			// Binning is set per axis, and the readout rejects any value not in its supported
			// list.
			Readout.Binning.X = acquisitionSettings.Camera.Binning.X;
			Readout.Binning.Y = acquisitionSettings.Camera.Binning.Y;
			Readout.Area = acquisitionSettings.Camera.ReadoutArea;

			Exposure.ExposureTime = acquisitionSettings.Camera.ExposureTime;

			// The shared settings may override the shuttering mode, but only with one of the
			// supported modes passed in.
			Shuttering.ShutteringMode = acquisitionSettings.OverwriteShutteringMode(Shuttering.ShutteringMode, Shuttering.SupportedShutteringModes);

			double preExposureTime = acquisitionSettings.Camera.PreExposureTime;
			double preExposurePauseTime = acquisitionSettings.Camera.PreExposurePauseTime;

			// Pre-exposure settings are applied only in Beam shuttering; otherwise the exposure
			// mode and pre-exposure times stay as they were.
			if (Shuttering.ShutteringMode == ShutteringMode.Beam)
			{
				// Only non-zero preExposure and preExposurePause times are supported 
				ExposureMode exposureMode = ExposureMode.Normal;
				// A positive pre-exposure time takes priority; the pause time selects
				// PreIlluminate only when there is no pre-exposure time.
				if (RangeComparer.Compare(preExposureTime, 0.0) > 0)
				{
					exposureMode = ExposureMode.Exposure1;
				}
				else if (RangeComparer.Compare(preExposurePauseTime, 0.0) > 0)
				{
					exposureMode = ExposureMode.PreIlluminate;
				}

				// Exposure modes and preexposure times are dependent
				Exposure.ExposureMode = exposureMode;
				Exposure.PreExposureTime = preExposureTime;
				Exposure.PreExposurePauseTime = preExposurePauseTime;
			}
		}

		/// <summary>
		/// Converts to shared acquisition object.
		/// </summary>
		/// <returns></returns>
		public virtual Rendario.SharedObjects.Acquisition ToSharedAcquisition()
		{
			// Only area, binning, exposure time and pre-exposure support are written back;
			// shuttering and pre-exposure times are not.
			return new Rendario.SharedObjects.Acquisition
			{
				Camera = new Rendario.SharedObjects.Camera
				{
					PreExposureSupported = Shuttering.SupportedShutteringModes.Contains(ShutteringMode.Beam),
					ReadoutArea = Readout.Area,
					Binning = new Point((int)Readout.Binning.X, (int)Readout.Binning.Y),
					ExposureTime = Exposure.ExposureTime,
				}
			};
		}
	}
}
