/*
 * Provides the shared behaviour of the offline BioQuantum cameras: every instance reports the Ceta
 * detector id, sits below the energy filter and answers the capability queries with constant
 * values. Subclasses choose the camera type and may override the default acquisition parameters,
 * frame time, linear-mode support and conversion-range support. Because the class implements
 * ICounting and IFractionating, the Supports checks in OfflineCameraBase report counting and
 * fractionation as available.
 */
namespace Rendario.Applications.Common.Omp.Offline
{
	using System;
	using System.Collections.Generic;
	using Rendario.Applications.Common.Omp.Interface;
	using Rendario.Applications.Common.Types;
	using Rendario.SharedObjects;

	internal abstract class OfflineBioQuantumCamera : OfflineCameraBase, IBioQuantumCameraDetector, ICounting, IFractionating
	{
		/// <summary>
		/// All subclasses share the Ceta detector id, and only their names differ.
		/// </summary>
		protected OfflineBioQuantumCamera(string name, string commercialName) : base(name, Detector.Ceta, commercialName)
		{
		}

		public abstract BioQuantumCameraDetectorType CameraType { get; }

		public override CameraLocation Location => CameraLocation.BelowEnergyFilter;

		public override ICameraAcqParams GetDefaultAcqParams()
		{
			return new OfflineBioQuantumAcqParams(this);
		}

		#region IBioQuantumCameraDetector

		public IEnumerable<ImageFileFormat> SupportedFileFormats { get; private set; }

		public string RootStoragePath { get { return "SimulationImages"; } }

		public int MultiplierForAlignedFractions { get; private set; }

		public virtual bool NeedsCountsToElectronsCalibration => true;

		public bool SupportsEquidistantFractionation
		{
			get { return true; }
		}

		public bool SupportsVaridistantFractionation
		{
			get { return false; }
		}

		public bool SupportsEerFractionation
		{
			get { return false; }
		}

		/// <summary>
		/// get the maximum number of frames into which a fractionated image can be divided
		/// </summary>
		public int MaximumNumberOfDoseFractions
		{
			get { return 40; }
		}

		public virtual double FrameTime
		{
			get { return 0.055771; }
		}

		public IEnumerable<int> SupportedSuperResolutionFactors { get; set; } = new List<int>() { 1, 2 };

		public void SaveIntermediateImagesDefinition(ISubFrameParams subframeParams)
		{
		}

		public string IntermediateImagesStorageLocation { get; set; }

		/// <summary>
		/// Accepts any parameters: it reports no error and returns no varidistant fractionation,
		/// which matches SupportsVaridistantFractionation being false.
		/// </summary>
		public SetupVerResult VerifyFractions(ICameraAcqParams acqParams, out IVaridistantFractionation varidistantFractionation)
		{
			varidistantFractionation = null;
			return SetupVerResult.NoError;
		}

		public virtual bool IsLinearModeSupported => true;
		/// <summary>
		/// Reading this property always throws NotImplementedException.
		/// </summary>
		public double DoseRateMeterCoefficient => throw new NotImplementedException();

		public virtual bool SupportsOptimalConversionRange { get; } = false;

		public RangeData<double> OptimalConversionRange
		{
			// Every read throws, and SupportsOptimalConversionRange is false by default, so
			// callers must check that flag before reading this range.
			get { throw new NotSupportedException(); }
		}


		public string FileNamePrefixForPreviewAcquisitions
		{
			get { return "PreviewDoseFraction"; }
		}
		#endregion
	}
}
