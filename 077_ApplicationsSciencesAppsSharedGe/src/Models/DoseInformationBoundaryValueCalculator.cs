/*
 * Copies a camera's dose boundaries into a DoseInformationDataModel according to the direct
 * detection camera mode. The public UpdateDoseInformation looks up the camera in the fractionation
 * configuration, picks the counting or linear below- and above-optimal ranges, and the private
 * overload writes their four ends into the model. Unknown cameras and other modes are only logged
 * and leave the model unchanged.
 */
using Applications.SciencesAppsShared.InfrastructureWpf.Annotations;
using Applications.SciencesAppsShared.GeneralTem.UseCases;
using Applications.SciencesAppsShared.Types;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Omp.Interface;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models
{
	public class DoseInformationBoundaryValueCalculator : IDoseInformationBoundaryValueCalculator
	{
		private static readonly LogMessage _log = new LogMessage("GeneralTem.UserInterfaceWpf", typeof(DoseInformationBoundaryValueCalculator));
		
		public DoseInformationBoundaryValueCalculator([NotNull] IFractionationConfiguration fractionationConfiguration)
		{
			// Fails on a null configuration at construction, so later lookups can use the field
			// without checks.
			_fractionationConfiguration = fractionationConfiguration.ThrowWhenNull(nameof(fractionationConfiguration));
		}

		public void UpdateDoseInformation(DoseInformationDataModel doseInformationDataModel, ICameraDetector cameraDetector, Types.Enums.DirectDetectionCameraMode cameraMode)
		{
			var cameraConfiguration = _fractionationConfiguration.GetCameraConfiguration(cameraDetector);
			if (cameraConfiguration == null)
			{
				_log.Developer1.Information($"DoseInformation is not updated. Camera {cameraDetector.Name} is not recognized as a fraction supporting camera.");
				return;
			}
			if (cameraMode.Equals(Types.Enums.DirectDetectionCameraMode.Counting))
			{
				UpdateDoseInformation(doseInformationDataModel, cameraConfiguration.CountedModeBelowOptimalRange, cameraConfiguration.CountedModeAboveOptimalRange, cameraMode);
			}
			else if (cameraMode.Equals(Types.Enums.DirectDetectionCameraMode.Linear))
			{
				UpdateDoseInformation(doseInformationDataModel, cameraConfiguration.LinearModeBelowOptimalRange, cameraConfiguration.LinearModeAboveOptimalRange, cameraMode);
			}
			else
			{
				_log.Developer1.Information($"DoseInformation is not updated. CameraMode is {cameraMode}.");
			}
		}

		/// <summary>
		/// Maps the two ranges onto four values: the Start of the below range is the minimum, its
		/// End the start of the optimal range, the Start of the above range the end of the optimal
		/// range, and its End the maximum. For example, below 0–5 and above 10–20 give 0, 5, 10 and
		/// 20.
		/// </summary>
		private void UpdateDoseInformation(DoseInformationDataModel doseInformationDataModel, Range belowOptimalRange, Range aboveOptimalRange, Types.Enums.DirectDetectionCameraMode cameraMode)
		{
			_log.Developer1.Information($"DoseInformation is to be updated for CameraMode \"{cameraMode}\". Minimum {belowOptimalRange.Start}, Range Start {belowOptimalRange.End}, Range End {aboveOptimalRange.Start}, Maximum {aboveOptimalRange.End}.");
			doseInformationDataModel.MinimumValue = belowOptimalRange.Start;
			doseInformationDataModel.RangeStartValue = belowOptimalRange.End;
			doseInformationDataModel.RangeEndValue = aboveOptimalRange.Start;
			doseInformationDataModel.MaximumValue = aboveOptimalRange.End;
		}

		private readonly IFractionationConfiguration _fractionationConfiguration;
	}
}
