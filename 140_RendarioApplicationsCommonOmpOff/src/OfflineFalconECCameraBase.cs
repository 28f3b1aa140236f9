/*
 * Shared offline behaviour for the Falcon electron-counting camera models: each subclass supplies
 * the frame count, model type and dose-fraction limit, and the base derives capabilities from the
 * model. Several capability flags, the aligned-fraction multiplier and the dose-rate coefficient
 * branch on CameraType being Falcon4, and every other model gets the fallback value. Verification
 * and context revision return fixed answers, and preview acquisition throws NotSupportedException.
 */
using System;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Interface;
using Rendario.Applications.Common.Types;
using Rendario.Imaging;

namespace Rendario.Applications.Common.Omp.Offline
{
	/// <summary>
	/// Base class for OfflineFalcon3 and OfflineFalcon4
	/// </summary>
	internal abstract class OfflineFalconECCameraBase : OfflineCameraBase, IFalconECCameraDetector, ICounting, IFractionating
	{
		public abstract int NumberOfFrames { get; }

		public abstract FalconEcCameraDetectorType CameraType { get; }

		public abstract int MaximumNumberOfDoseFractions { get; }

		protected OfflineFalconECCameraBase(string name, string commercialName)
			: base(name, Detector.BgaCamera, commercialName)
		{ }

		public override ICameraAcqParams GetDefaultAcqParams()
		{
			return new OfflineFalconEcAcqParams(this);
		}

		public double OptimalECDoseRate { get; protected set; }

		/// <summary>
		/// Returns the subclass's NumberOfFrames without reading acqParams, so the count depends
		/// only on the camera model.
		/// </summary>
		public int ReviseContextAndGetNumberOfFrames(IFalconECAcqParams acqParams)
		{
			return NumberOfFrames;
		}

		public virtual bool SupportsEquidistantFractionation => CameraType == FalconEcCameraDetectorType.Falcon4;

		public virtual bool SupportsVaridistantFractionation => true;

		public bool SupportsEerFractionation => CameraType == FalconEcCameraDetectorType.Falcon4;

		public override bool SupportsCompression => CameraType == FalconEcCameraDetectorType.Falcon4;

		public virtual double FrameTime => 0.055771;

		public void SaveIntermediateImagesDefinition(ISubFrameParams subframeParams)
		{
		}

		public string IntermediateImagesStorageLocation { get; set; }

		/// <summary>
		/// Reports Ok on every call and sets the out value to null, so callers receive no
		/// varidistant fractionation from this camera.
		/// </summary>
		public SetupVerResult VerifyFractions(ICameraAcqParams acqParams, out IVaridistantFractionation varidistantFractionation)
		{
			varidistantFractionation = null;
			return SetupVerResult.Ok;
		}

		/// <summary>
		/// Falcon4 gives 1 and any other CameraType gives 6.
		/// </summary>
		public int MultiplierForAlignedFractions => CameraType == FalconEcCameraDetectorType.Falcon4 ? 1 : 6;

		public virtual bool IsLinearModeSupported => true;

		/// <summary>
		/// For Falcon4 the value comes from the DoseRateMeterCoefficientFalcon4 app setting, so a
		/// setting of "12.5" yields 12.5, while a missing or unparsable setting falls back to 10.
		/// Other models ignore the setting and get 1. Parsing follows the current culture's number
		/// format.
		/// </summary>
		public double DoseRateMeterCoefficient
		{
			get
			{
				if (CameraType == FalconEcCameraDetectorType.Falcon4 && double.TryParse(System.Configuration.ConfigurationManager.AppSettings["DoseRateMeterCoefficientFalcon4"], out var coefficient))
				{
					return coefficient;
				}
				return CameraType == FalconEcCameraDetectorType.Falcon4 ? 10 : 1;
			}
		}
		
		public virtual bool SupportsOptimalConversionRange => true;

		public RangeData<double> OptimalConversionRange => new RangeData<double>(0.40, 1.00);

		public RawImageResult AcquirePreviewImage(ICameraAcqParams acqParams)
		{
			throw new NotSupportedException();
		}
	}
}
