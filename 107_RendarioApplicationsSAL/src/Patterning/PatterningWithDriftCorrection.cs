/*
 * Runs simulated drift correction for patterning. Enabling it writes the grab settings to an
 * ion-beam image source and stores the callbacks. Each RescanImage call then builds a simulated
 * rescan image, measures its shift through the rescan callback, optionally updates drift
 * coefficients, and raises DcmOffsetApplied. EnableDriftCorrection must run before RescanImage or
 * RescanInterval, because both read the grab settings it stores. By default the first rescan of a
 * run becomes the reference image, and later rescans are aligned against it.
 */
namespace Rendario.Applications.SAL.Patterning
{
	using System;
	using System.Windows;
	using Rendario.Applications.SAL.Imaging;
	using Rendario.Applications.SAL.Infrastructure;
	using Rendario.Common.Metadata;
	using Rendario.Common.Quantities;
	using Rendario.ImageProcessing;
	using Rendario.ImageProcessing.Interface.Raw;
	using Rendario.Imaging;
	internal class PatterningWithDriftCorrection : IPatterningWithDriftCorrection
	{
		/// <summary>
		/// Measures the pixel shift between the reference image and a new rescan image for the
		/// default rescan callback.
		/// </summary>
		private readonly IImageShiftMeasurement myAligner;

		private readonly IImaging imaging;
		private bool enabled;
		RescanImageUpdate rescanImageUpdate;
		ImageGrabSettingsDcm grabSettings;
		private readonly int quadIndex;
		private RawImage rescanReferenceImage;
		private RawImage rescanImage;
		private System.Windows.Point shift;
		private DriftCoefficientsUpdate driftCoefficientsUpdate;
		private bool predictive;

		public event EventHandler<DcmOffsetAppliedEventArgs> DcmOffsetApplied;

		internal PatterningWithDriftCorrection(IImaging imaging, int quadIndex)
		{
			this.imaging = imaging;
			// A default rescan callback is in place from construction, before any
			// EnableDriftCorrection overload replaces it.
			this.rescanImageUpdate = this.RescanImageUpdateDefault;
			this.myAligner = ImgProc.GetIRawImageProcessing().FeatureAlignment.GetImageShiftMeasurer();
			this.quadIndex = quadIndex;
		}

		/// <summary>
		/// Disables drift correction in the patterning component.
		/// </summary>
		public void Disable()
		{
			this.enabled = false;
		}

		/// <summary>
		/// Enables drift correction in the patterning component.
		/// </summary>
		public void EnableDriftCorrection(ImageGrabSettingsDcm grabSettings, RescanImageUpdate rescanImageUpdate)
		{
			// Fixes Predictive to false and DriftCoefficientsUpdate to null. With these values no
			// drift coefficients are updated, and the default coefficient callback is the one
			// stored.
			DcmSettings settings = new DcmSettings
			                       {
			                       	DriftCoefficientsUpdate = null,
			                       	ImageGrabSettings = grabSettings,
			                       	Predictive = false,
			                       	RescanImageUpdate = rescanImageUpdate,
			                       	ReduceDCMRasteringAtJobStart = false,
			                       	ResetDCMOffsetAtJobStart = true
			                       };
			this.EnableDriftCorrection(settings);
		}

		/// <summary>
		/// Enables drift correction in the patterning component.
		/// </summary>
		public void EnableDriftCorrection(DcmSettings settings)
		{
			// Uses image data source 2 of the ion beam regardless of quadIndex. It reads the
			// full-frame settings first, so only the six grab fields below change.
			var imageDataSource = this.imaging.ImageDataSourceManager.GetImageDataSource(BeamType.IonBeam, 2);
			var scanSettings = imageDataSource.ReadFullFrameScanSettings();

			scanSettings.ColorDepth = settings.ImageGrabSettings.ColorDepth;
			scanSettings.DwellTime = settings.ImageGrabSettings.DwellTime;
			scanSettings.LineIntegration = settings.ImageGrabSettings.LineIntegration;
			scanSettings.NumberOfFrames = settings.ImageGrabSettings.NumberOfFrames;
			scanSettings.ScanInterlacing = settings.ImageGrabSettings.ScanInterlacing;
			scanSettings.ScanResolution = settings.ImageGrabSettings.ScanResolution;

			imageDataSource.ApplyCurrentScanSettings(scanSettings);

			this.enabled = true;
			// Stores a clone, so later RescanInterval changes do not write into the caller's
			// settings object.
			this.grabSettings = (ImageGrabSettingsDcm)settings.ImageGrabSettings.Clone();

			this.rescanImageUpdate = settings.RescanImageUpdate;
			this.driftCoefficientsUpdate = settings.DriftCoefficientsUpdate ?? this.DriftCoefficientsUpdateDefault;
			this.predictive = settings.Predictive;
		}

		/// <summary>
		/// Enables drift correction in the patterning component.
		/// </summary>
		public void EnableDriftCorrection(ImageGrabSettingsDcm grabSettings)
		{
			this.EnableDriftCorrection(grabSettings, this.RescanImageUpdateDefault);
		}

		public bool Enabled
		{
			get
			{
				return this.enabled;
			}
		}

		/// <summary>
		/// Time between 2 rescans, measured from the start of one rescan to the start of the next.
		/// </summary>
		public Time RescanInterval
		{
			get
			{
				return this.grabSettings.RescanInterval;
			}
			set
			{
				this.grabSettings.RescanInterval = value;
			}
		}

		public void RescanImage(int cycle)
		{
			SalLogger.Log(String.Format("Patterning with drift correction. Rescan iteration: {0}.", cycle));

			// The region is in pixels. Shifting it by the cycle number moves it one pixel further
			// in x and y per cycle, which gives the simulated drift.
			var roiRect = this.grabSettings.ReducedAreaRegion; 
			roiRect.Offset(cycle, cycle); // move the rectangle in x and y a drift
			var resolution = this.grabSettings.ScanResolution;
			// Converts to fractions of the scan resolution. For example, a 200x100 region at
			// (100,50) on a 1024x768 scan at cycle 3 moves to (103,53) and becomes about (0.101,
			// 0.069, 0.195, 0.130).
			var roiRectRelative = new Rect(roiRect.X / (double)resolution.Width,
			                                roiRect.Y / (double)resolution.Height,
			                                roiRect.Width / (double)resolution.Width,
			                                roiRect.Height / (double)resolution.Height);

			var grabSettings = new ImageGrabSettings(this.grabSettings)
			                   {
			                   	ReducedAreaRegion = roiRectRelative
			                   };

			// Quad index 0 simulates an electron image; any other index simulates an ion-beam
			// image.
			this.rescanImage = DataSimulation.GetImage(this.quadIndex == 0 ? BeamType.Electron : BeamType.IonBeam, grabSettings);

			SalLogger.Log(String.Format("Patterning with drift correction. Generated rescan image shifted by {0} pixel(s) in X and Y.", cycle));

			// Clearing the reference at cycle 0 makes the default callback take this image as the
			// new reference and report no shift.
			if (cycle == 0)
			{
				this.rescanReferenceImage = null;
			}

			var data = new DcmRescanData(this.rescanImage, -1, -1, -1, -1);
			this.shift = this.rescanImageUpdate(data);

			// The measured shift goes in as the absolute drift. The default coefficient callback
			// turns it into constant terms only.
			if (this.predictive)
			{
				this.driftCoefficientsUpdate(new DcmDriftCoefficientParameters(this.shift.X, this.shift.Y, 1.0));
			}

			SalLogger.Log(String.Format("Patterning with drift correction. Measured shift is {0}/{1} pixels.", this.shift.X, this.shift.Y));

			this.OnDcmOffsetApplied(new DcmOffsetAppliedEventArgs(this.shift, new Point(0.0, 0.0)));
		}

		protected virtual void OnDcmOffsetApplied(DcmOffsetAppliedEventArgs dcmOffsetInformation)
		{
			// Copying the delegate first avoids calling null if the last subscriber detaches
			// between the check and the call.
			var handler = this.DcmOffsetApplied;
			if (handler != null)
			{
				handler(this, dcmOffsetInformation);
			}
		}

		/// <summary>
		/// Whether the service is available on this instrument. DCM is always available
		/// </summary>
		public bool IsAvailable
		{
			get
			{
				return true;
			}
		}
        public bool IsAvailableReduceDCMRastering => false;
        /// <summary>
        /// Assignments to these settings are ignored, and reads give false.
        /// </summary>
        public bool ReduceDCMRasteringAtJobStartEnabled { get => false; set { } }
        public bool ResetDCMOffsetAtJobStart 
		{ 
			get => false; 
			set 
			{ 
			} 
		}

		/// <summary>
		/// Each read returns a new instance.
		/// </summary>
		public IRedoDCMImage RedoDCMImage => new RedoDCMImage();

		Point RescanImageUpdateDefault(DcmRescanData data)
		{
			Point result;

			if (this.rescanReferenceImage == null)
			{
				this.rescanReferenceImage = data.Image;
				result = new Point(); // no shift
			}
			else
			{
				result = this.myAligner.MeasureImageAlignment(this.rescanReferenceImage, data.Image);
			}

			return result;
		}

		DcmDriftCoefficientsData DriftCoefficientsUpdateDefault(DcmDriftCoefficientParameters parameters)
		{
			// Only the constant terms X0 and Y0 carry drift; every higher-order coefficient is
			// zero.
			var result = new DcmDriftCoefficientsData
			             {
			             	X0 = parameters.AbsoluteDriftX,
			             	Y0 = parameters.AbsoluteDriftY,
			             	X1 = 0.0,
			             	X2 = 0.0,
			             	X3 = 0.0,
			             	Y1 = 0.0,
			             	Y2 = 0.0,
			             	Y3 = 0.0
			             };
			return result;
		}
	}
}
