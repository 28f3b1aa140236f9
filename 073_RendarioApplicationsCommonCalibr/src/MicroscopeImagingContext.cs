/*
 * Holds one snapshot of microscope optical settings and passes itself to camera calibration
 * lookups. A snapshot can be filled from the live instrument obtained through OmpFactory, using
 * GetCurrentContext or ReadContext. It can also be built from a supplied Optics and Acquisition
 * pair with GetContext, which still reads high tension, the gun lens and the C2 aperture from the
 * live instrument. SetOpticalModeUsingCameraCalibration can then replace OpticalMode and
 * OpticalSubMode with the values stored for a calibrated magnification. It uses a calibration
 * service set through SetCalibrationService, or else creates a default CalibrationService on first
 * use and keeps it.
 */
using System;
using System.Linq;
using System.Text;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;
using SourceType = Rendario.Applications.Common.Omp.Interface.SourceType;

namespace Rendario.Applications.Common.CalibrationsAccess
{
	public sealed class MicroscopeImagingContext : IMicroscopeImagingContext
	{
		/// <summary>
		/// Only ReadContext assigns this; the constructors and the static factories leave it null.
		/// </summary>
		public IInstrument Instrument { get; set; }

		/// <summary>
		/// Filled by adding 0.5 to the source HighVoltage and truncating to int, so 299999.6
		/// becomes 300000.
		/// </summary>
		public int HighTension { get; set; }

		public int MagnificationIndex { get; set; }

		public OpticalMode OpticalMode { get; set; }

		public OpticalSubMode OpticalSubMode { get; set; }

		public ProbeMode ProbeMode { get; set; }

		public ProjectionMode ProjectorMode { get; set; }

		public MagnificationSeries LensSeries { get; set; }

		public InstrumentMode InstrumentMode { get; set; }

		public string CameraName { get; set; }

		public bool LorentzMode { get; set; }

		public uint SpotSizeIndex { get; set; }

		public uint GunLensIndex { get; set; }

		public double C2ApertureSize { get; set; }

		public int CameraLengthIndex { get; set; }

		/// <summary>
		/// The defaults give an imaging-mode, TEM-series context with spot size and gun lens index
		/// 1 and no camera name.
		/// </summary>
		public MicroscopeImagingContext()
		{
			this.HighTension = 0;
			this.MagnificationIndex = 0;
			this.OpticalMode = OpticalMode.Normal;
			this.OpticalSubMode = OpticalSubMode.Mini;
			this.ProbeMode = ProbeMode.Nano;
			this.ProjectorMode = ProjectionMode.Imaging;
			this.LensSeries = MagnificationSeries.TEM;
			this.InstrumentMode = InstrumentMode.Imaging;
			this.CameraName = "";
			this.LorentzMode = false;
			this.SpotSizeIndex = 1;
			this.GunLensIndex = 1;
			this.C2ApertureSize = 0;
			this.CameraLengthIndex = 0;
		}
		/// <summary>
		/// Copies every setting but not Instrument or the calibration service, which stay null in
		/// the copy.
		/// </summary>
		public MicroscopeImagingContext(MicroscopeImagingContext context)
		{
			this.CameraName = context.CameraName;
			this.HighTension = context.HighTension;
			this.MagnificationIndex = context.MagnificationIndex;
			this.OpticalMode = context.OpticalMode;
			this.OpticalSubMode = context.OpticalSubMode;
			this.ProbeMode = context.ProbeMode;
			this.ProjectorMode = context.ProjectorMode;
			this.LensSeries = context.LensSeries;
			this.InstrumentMode = context.InstrumentMode;
			this.LorentzMode = context.LorentzMode;
			this.SpotSizeIndex = context.SpotSizeIndex;
			this.GunLensIndex = context.GunLensIndex;
			this.C2ApertureSize = context.C2ApertureSize;
			this.CameraLengthIndex = context.CameraLengthIndex;
		}

		/// <summary>
		/// Reads the live instrument each time it is called, and the result does not follow later
		/// instrument changes.
		/// </summary>
		public static MicroscopeImagingContext GetCurrentContext(bool skipCameraName = false)
		{
			var instrument = OmpFactory.Instrument;
			var optics = instrument.Column.Optics;

			var context = new MicroscopeImagingContext()
			{
				HighTension = (int)((instrument.Column.Source.HighVoltage) + 0.5),
				OpticalMode = optics.Projection.OpticalMode,
				OpticalSubMode = optics.Projection.OpticalSubMode,
				ProbeMode = optics.Illumination.ProbeMode,
				ProjectorMode = optics.Projection.Mode,
				LensSeries = optics.Projection.MagnificationSeries,
				InstrumentMode = instrument.Mode,
				CameraName = ""
			};

			var camera = instrument.Acquisition.CurrentCamera;
			// A camera name is recorded only in Imaging mode, or in STEM with projection in
			// Imaging, and only when a camera is present and skipCameraName is false; otherwise it
			// stays empty.
			if (!skipCameraName && (instrument.Mode == InstrumentMode.Imaging) && (camera != null))
			{
				context.CameraName = camera.Name;
			}
			if (!skipCameraName && (instrument.Mode == InstrumentMode.STEM) && (optics.Projection.Mode == ProjectionMode.Imaging) && (camera != null))
			{
				context.CameraName = camera.Name;
			}
			context.LorentzMode = false;

			context.SpotSizeIndex = instrument.Column.Optics.Illumination.SpotSizeIndex;

			// Only a field emission source has a gun lens read, and a failed read falls back to 0
			// instead of propagating.
			if (instrument.Column.Source.Type == SourceType.FieldEmission)
			{
				try
				{
					context.GunLensIndex = (uint)instrument.Column.Source.FieldEmissionSource.GetGunLens().MainIndex;
				}
				catch
				{
					context.GunLensIndex = 0;
				}
			}
			else
				context.GunLensIndex = 0;

			context.C2ApertureSize = instrument.Column.Optics.Illumination.GetApertureSize(ApertureMechanismId.C2);

			// Magnification and camera length indices exclude each other: the one not matching the
			// projector mode is forced to 0, and any mode other than Imaging or Diffraction
			// throws.
			switch (context.ProjectorMode)
			{
				case ProjectionMode.Imaging:
					context.MagnificationIndex = (int)optics.Projection.MagnificationIndex;
					context.CameraLengthIndex = 0;
					break;
				case ProjectionMode.Diffraction:
					context.CameraLengthIndex = instrument.Column.Optics.Projection.CameraLengthIndex;
					context.MagnificationIndex = 0;
					break;
				default:
					throw new CalibrationsAccessException("Unknown instrument projector mode " + context.ProjectorMode.ToString());
			}

			return context;
		}

		/// <summary>
		/// Unlike GetCurrentContext, most settings come from the supplied optics, while high
		/// tension, gun lens, C2 aperture and the fallback spot size come from the live instrument.
		/// </summary>
		public static MicroscopeImagingContext GetContext(Optics optics, Acquisition acquisition)
		{
			if (optics == null)
			{
				throw new ArgumentNullException("optics");
			}

			if (acquisition == null)
			{
				throw new ArgumentNullException("acquisition");
			}

			var context = new MicroscopeImagingContext();

			var instrument = OmpFactory.Instrument;
			context.HighTension = (int)((instrument.Column.Source.HighVoltage) + 0.5);

			// The helpers below map the Optics enums onto this context's enums, and each has a
			// catch-all branch instead of throwing.
			context.LensSeries = GetMagnificationSeries(optics);
			context.InstrumentMode = GetInstrumentMode(optics);
			context.OpticalSubMode = GetOpticalSubMode(optics);
			if (optics.ProbeMode.HasValue)
			{
				context.ProbeMode = optics.ProbeMode.Value;
			}
			// Every projector mode other than Imaging is treated as Diffraction.
			context.ProjectorMode = optics.ProjectorMode == Rendario.SharedObjects.ProjectorMode.Imaging ? ProjectionMode.Imaging : ProjectionMode.Diffraction;
			// The nominal magnification itself is stored as the index, with any fraction dropped
			// by the int cast.
			context.MagnificationIndex = (int)optics.TemMagnification.NominalMagnification;
			// Relies on ProjectorMode having been set just above, because the optical mode mapping
			// differs between imaging and diffraction.
			context.OpticalMode = DetermineOpticalMode(optics, context.ProjectorMode);
			context.CameraName = acquisition.Camera.Name;
			context.LorentzMode = false;
			// Without a spot index in the optics setting, the live instrument spot size is used.
			if (optics.SpotIndex.HasValue)
			{
				context.SpotSizeIndex = (uint)optics.SpotIndex.Value;
			}
			else
			{
				context.SpotSizeIndex = instrument.Column.Optics.Illumination.SpotSizeIndex;
			}
			// The gun lens is read whatever the source type, and any exception gives 0.
			try
			{
				context.GunLensIndex = (uint)instrument.Column.Source.FieldEmissionSource.GetGunLens().MainIndex;
			}
			catch
			{
				context.GunLensIndex = 0;
			}
			try
			{
				context.C2ApertureSize = instrument.Column.Optics.Illumination.GetApertureSize(ApertureMechanismId.C2);
			}
			catch
			{
				context.C2ApertureSize = 0;
			}
			// In imaging the camera length index keeps its default 0, while MagnificationIndex is
			// set in both modes.
			if (context.ProjectorMode == ProjectionMode.Diffraction)
			{
				context.CameraLengthIndex = FindCameraLengthIndex(optics.Cameralength);
			}
			return context;
		}

		/// <summary>
		/// Only a whole-number nominal magnification is looked up: 2500.0 continues as index 2500,
		/// while 2500.5 returns with the modes unchanged.
		/// </summary>
		public void SetOpticalModeUsingCameraCalibration(Optics optics, ICameraCalibration cameraCalibration = null)
		{
			double nominalMagnification = optics.TemMagnification.NominalMagnification;
			if (Math.Abs(nominalMagnification % 1) > 1e-9)
			{
				return;
			}

			SetOpticalModeUsingCameraCalibration((int)nominalMagnification, cameraCalibration);
		}

		/// <summary>
		/// Overwrites this instance's settings in place and also records the instrument; the
		/// calibration service is kept.
		/// </summary>
		public void ReadContext()
		{
			var context = GetCurrentContext();

			this.Instrument = OmpFactory.Instrument;
			this.InstrumentMode = context.InstrumentMode;
			this.C2ApertureSize = context.C2ApertureSize;
			this.CameraLengthIndex = context.CameraLengthIndex;
			this.CameraName = context.CameraName;
			this.GunLensIndex = context.GunLensIndex;
			this.HighTension = context.HighTension;
			this.LensSeries = context.LensSeries;
			this.LorentzMode = context.LorentzMode;
			this.MagnificationIndex = context.MagnificationIndex;
			this.OpticalMode = context.OpticalMode;
			this.OpticalSubMode = context.OpticalSubMode;
			this.ProbeMode = context.ProbeMode;
			this.ProjectorMode = context.ProjectorMode;
			this.SpotSizeIndex = context.SpotSizeIndex;
		}

		/// <summary>
		/// Takes effect only if called before SetOpticalModeUsingCameraCalibration, which otherwise
		/// creates and stores a default service.
		/// </summary>
		public void SetCalibrationService(ICalibrationService service)
		{
			_calibrationService = service;
		}

		/// <summary>
		/// The calibrated magnifications are looked up with this context as it stands. The modes
		/// change only when the index is listed and its entry carries both an optical mode and a
		/// submode, and the first matching entry is used.
		/// </summary>
		public void SetOpticalModeUsingCameraCalibration(int magnificationIndex, ICameraCalibration cameraCalibration = null)
		{
			if (cameraCalibration == null)
			{
				if (_calibrationService == null)
				{
					_calibrationService = new CalibrationService();
				}
				cameraCalibration = _calibrationService.CameraCalibration;
			}
			var calibratedMagnifications = cameraCalibration.GetCalibratedMagnifications(this);

			if (calibratedMagnifications.All(m => m.Index != magnificationIndex))
			{
				return;
			}

			var magnificationOpticalMode = calibratedMagnifications.First(m => m.Index == magnificationIndex).OpticalMode;
			var magnificationOpticalSubmode = calibratedMagnifications.First(m => m.Index == magnificationIndex).OpticalSubMode;
			if (!magnificationOpticalMode.HasValue || !magnificationOpticalSubmode.HasValue)
			{
				return;
			}

			this.OpticalMode = magnificationOpticalMode.Value;
			this.OpticalSubMode = magnificationOpticalSubmode.Value;
		}
		/// <summary>
		/// Returns the 1-based position of the instrument camera length nearest the requested
		/// value. Ties keep the earlier position, and an empty list returns 0; for lengths 100, 200
		/// and 300 and a request of 210, the result is 2.
		/// </summary>
		private static int FindCameraLengthIndex(double cameraLength)
		{
			int index = 0;
			int nearestValueIndex = 0;
			double deviation = double.MaxValue;
			foreach (double possibleCameraLength in OmpFactory.Instrument.Column.Optics.Projection.CameraLengths)
			{
				index++;
				double candidateDeviation = Math.Abs(possibleCameraLength - cameraLength);
				if (candidateDeviation < deviation)
				{
					deviation = candidateDeviation;
					nearestValueIndex = index;
				}
			}
			return nearestValueIndex;
		}
		/// <summary>
		/// Any submode other than Mini, Micro or Nano maps to SAD.
		/// </summary>
		private static OpticalSubMode GetOpticalSubMode(Optics optics)
		{
			switch (optics.TemMagnification.HighMagnificationSubMode)
			{
				case HighMagnificationSubMode.Mini:
					return OpticalSubMode.Mini;
				case HighMagnificationSubMode.Micro:
					return OpticalSubMode.Micro;
				case HighMagnificationSubMode.Nano:
					return OpticalSubMode.Nano;
				default:
					return OpticalSubMode.SAD;
			}
		}

		private static InstrumentMode GetInstrumentMode(Optics optics)
		{
			// Every operating mode other than Image is treated as STEM.
			return optics.ColumnOperatingMode == ColumnOperatingMode.Image ? InstrumentMode.Imaging : InstrumentMode.STEM;
		}

		private static MagnificationSeries GetMagnificationSeries(Optics optics)
		{
			return optics.EFTEMOn ? MagnificationSeries.EFTEM : MagnificationSeries.TEM;
		}
		private static OpticalMode DetermineOpticalMode(Optics optics, ProjectionMode projectionMode)
		{
			switch (projectionMode)
			{
				case ProjectionMode.Imaging:
					return DetermineOpticalModeImaging(optics);
				case ProjectionMode.Diffraction:
					return DetermineOpticalModeDiffraction(optics);
				default:
					throw new CalibrationsAccessException("Unknown instrument mode" + projectionMode.ToString());
			}
		}
		/// <summary>
		/// Both On and Low give Normal in imaging, and Off gives NoField.
		/// </summary>
		private static OpticalMode DetermineOpticalModeImaging(Optics optics)
		{
			switch (optics.ObjectiveLensMode)
			{
				case ObjectiveLensMode.Off:
					return OpticalMode.NoField;
				case ObjectiveLensMode.On:
					return OpticalMode.Normal;
				case ObjectiveLensMode.Low:
					return OpticalMode.Normal;
				default:
					throw new CalibrationsAccessException("Unknown objective lens mode in supplied optics setting");
			}
		}

		/// <summary>
		/// In diffraction Off gives MicroProbe and On gives NanoProbe, while Low again gives
		/// Normal.
		/// </summary>
		private static OpticalMode DetermineOpticalModeDiffraction(Optics optics)
		{
			switch (optics.ObjectiveLensMode)
			{
				case ObjectiveLensMode.Off:
					return OpticalMode.MicroProbe;
				case ObjectiveLensMode.On:
					return OpticalMode.NanoProbe;
				case ObjectiveLensMode.Low:
					return OpticalMode.Normal;
				default:
					throw new CalibrationsAccessException("Unknown objective lens mode in supplied optics setting");
			}
		}

		/// <summary>
		/// Writes one "name: value" line per setting; Instrument and the calibration service are
		/// not included.
		/// </summary>
		public override string ToString()
		{
			var sb = new StringBuilder();
			sb.AppendLine(string.Format("{0}: {1}", nameof(C2ApertureSize), C2ApertureSize));
			sb.AppendLine(string.Format("{0}: {1}", nameof(CameraLengthIndex), CameraLengthIndex));
			sb.AppendLine("CameraName: " + CameraName);
			sb.AppendLine(string.Format("{0}: {1}", nameof(GunLensIndex), GunLensIndex));
			sb.AppendLine(string.Format("{0}: {1}", nameof(HighTension), HighTension));
			sb.AppendLine(string.Format("{0}: {1}", nameof(InstrumentMode), InstrumentMode));
			sb.AppendLine(string.Format("{0}: {1}", nameof(LensSeries), LensSeries));
			sb.AppendLine(string.Format("{0}: {1}", nameof(LorentzMode), LorentzMode));
			sb.AppendLine(string.Format("{0}: {1}", nameof(MagnificationIndex), MagnificationIndex));
			sb.AppendLine(string.Format("{0}: {1}", nameof(OpticalMode), OpticalMode));
			sb.AppendLine(string.Format("{0}: {1}", nameof(OpticalSubMode), OpticalSubMode));
			sb.AppendLine(string.Format("{0}: {1}", nameof(ProbeMode), ProbeMode));
			sb.AppendLine(string.Format("{0}: {1}", nameof(ProjectorMode), ProjectorMode));
			sb.AppendLine(string.Format("{0}: {1}", nameof(SpotSizeIndex), SpotSizeIndex));
			return sb.ToString();
		}

		/// <summary>
		/// Null until SetCalibrationService is called, or until a calibration lookup without an
		/// explicit calibration creates a default service.
		/// </summary>
		private ICalibrationService _calibrationService;
	}
}
