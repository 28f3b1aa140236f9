using System;
using System.Collections.Generic;
using System.Drawing;
using Applications.SciencesAppsShared.Types.Enums;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.Types.Helpers
{
    /// <summary>
    /// Pixel sizes and dose rates of the fractionating cameras' exposures.
    /// </summary>
    public static class FractionationHelpers
    {
        private const double AngstromPerMeter = 1e10;

        /// <summary>
        /// The physical size, in metres, of a camera pixel on the specimen for the optics and the acquisition's camera.
        /// </summary>
        public static SizeF GetPixelSize(ICalibrationService calibrationService, Optics optics, Acquisition acquisition)
        {
            var context = MicroscopeImagingContext.GetContext(optics, acquisition);
            return calibrationService.CameraCalibration.GetPhysicalPixelSize(context);
        }

        /// <summary>
        /// Turns a dose rate per pixel into one per square ångström, for a pixel size in metres.
        /// </summary>
        public static double ConvertToPhysicalDoseRate(double dosePerPixelPerSecond, SizeF pixelSize)
        {
            return dosePerPixelPerSecond / (pixelSize.Width * AngstromPerMeter * (pixelSize.Height * AngstromPerMeter));
        }

        /// <summary>
        /// The number of fractions that the camera's specific input holds, or null when it holds no fractionation.
        /// </summary>
        public static int? GetNumberOfFractionsFromSetting(IDictionary<string, object> cameraSpecificInput)
        {
            return cameraSpecificInput.GetFractionationSettings<IFractionationType>()?.NumberOfFractions;
        }

        public static bool IsEerFractionationDefined(IDictionary<string, object> cameraSpecificInput) =>
            cameraSpecificInput.GetFractionationSettings<IEerFractionation>() != null;

        public static bool IsEquidistantFractionationDefined(IDictionary<string, object> cameraSpecificInput) =>
            cameraSpecificInput.GetFractionationSettings<IEquidistantFractionation>() != null;

        public static bool IsVaridistantFractionationDefined(IDictionary<string, object> cameraSpecificInput) =>
            cameraSpecificInput.GetFractionationSettings<IVaridistantFractionation>() != null;

        public static void ClearFractionSettings(IDictionary<string, object> cameraSpecificInput)
        {
            cameraSpecificInput?.Remove(CameraSpecificInputExtensions.FractionationSettingsKey);
        }

        /// <summary>
        /// Writes the number of fractions into the camera's specific input, in the kind of fractionation that it
        /// holds (equidistant unless it holds EER); none (zero or less) clears the fractionation. A number above the
        /// frames of the exposure is cut to them.
        /// </summary>
        public static void SetNumberOfFractionsToSetting(IStatusUpdateService statusUpdateService, ICameraDetector cameraDetector, Acquisition acquisition,
            IDictionary<string, object> cameraSpecificInput, int numberOfFractions, int? numberOfFrames)
        {
            if (numberOfFractions <= 0)
            {
                ClearFractionSettings(cameraSpecificInput);
                return;
            }

            if (numberOfFrames.HasValue && numberOfFrames.Value > 0 && numberOfFractions > numberOfFrames.Value)
            {
                statusUpdateService?.ReportNotification($"The number of fractions is limited to the {numberOfFrames.Value} frames of the exposure.");
                numberOfFractions = numberOfFrames.Value;
            }

            cameraSpecificInput[CameraSpecificInputExtensions.FractionationSettingsKey] = CreateFractionation(IsEerFractionationDefined(cameraSpecificInput), numberOfFractions);
        }

        /// <summary>
        /// Puts the fractionation of the chosen kind into the camera's specific input, keeping its number of
        /// fractions (two where it held none); Off clears it.
        /// </summary>
        public static void UpdateDoseFractionSettings(ICameraDetector cameraDetector, IDictionary<string, object> cameraSpecificInput, FractionsEnum fractionsType)
        {
            if (fractionsType == FractionsEnum.Off)
            {
                ClearFractionSettings(cameraSpecificInput);
                return;
            }

            var numberOfFractions = Math.Max(GetNumberOfFractionsFromSetting(cameraSpecificInput) ?? 0, 2);
            cameraSpecificInput[CameraSpecificInputExtensions.FractionationSettingsKey] = CreateFractionation(fractionsType == FractionsEnum.Eer, numberOfFractions);
        }

        /// <summary>
        /// The frames of an exposure with these settings, as the camera revises them, or null when it refuses them.
        /// </summary>
        public static int? GetNumberOfFramesInExposure(ICameraDetector cameraDetector, Acquisition acquisition, IStatusUpdateService statusUpdateService)
        {
            return ReviseOnCamera(cameraDetector, acquisition, statusUpdateService, null) is IFractionatingParams fractionatingParams
                ? fractionatingParams.GetNumberOfFrames()
                : (int?)null;
        }

        /// <summary>
        /// The fractions of an exposure with these settings (on the given parameters, else the camera's own), as
        /// the camera revises them, or null when it refuses them or does not fractionate.
        /// </summary>
        public static int? GetNumberOfFractionsInExposure(ICameraDetector cameraDetector, Acquisition acquisition, IStatusUpdateService statusUpdateService, ICameraAcqParams acqParams)
        {
            return (ReviseOnCamera(cameraDetector, acquisition, statusUpdateService, acqParams) as IFractionatingParams)?.FractionationType?.NumberOfFractions;
        }

        /// <summary>
        /// At most one fraction a frame and no more than the camera takes; aligned fractions take the camera's
        /// multiple of frames each.
        /// </summary>
        public static int MaximumNumberOfFractionsAllowed(bool useDriftAlignment, int numberOfFrames, ICameraDetector cameraDetector)
        {
            var fractionating = cameraDetector.SupportsFractionation ? cameraDetector.Fractionating : null;
            var maximum = Math.Min(numberOfFrames, fractionating?.MaximumNumberOfDoseFractions ?? numberOfFrames);
            if (useDriftAlignment && fractionating != null && fractionating.MultiplierForAlignedFractions > 1)
            {
                maximum = Math.Min(maximum, numberOfFrames / fractionating.MultiplierForAlignedFractions);
            }

            return maximum;
        }

        private static IFractionationType CreateFractionation(bool eer, int numberOfFractions)
        {
            if (eer)
            {
                return new EerFractionation { NumberOfFractions = numberOfFractions };
            }

            var equidistant = new EquidistantFractionation();
            equidistant.SetNumberOfFractions(numberOfFractions);
            return equidistant;
        }

        private static ICameraAcqParams ReviseOnCamera(ICameraDetector cameraDetector, Acquisition acquisition, IStatusUpdateService statusUpdateService, ICameraAcqParams acqParams)
        {
            try
            {
                acqParams = acqParams ?? cameraDetector.GetDefaultAcqParams();
                acqParams.FromSharedAcquisition(acquisition);
                cameraDetector.ReviseParameters(acqParams);
                return acqParams;
            }
            catch (Exception e)
            {
                statusUpdateService?.ReportError(e.Message);
                return null;
            }
        }
    }
}
