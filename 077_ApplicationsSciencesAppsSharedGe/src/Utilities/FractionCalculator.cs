/*
 * Determines how many fractions an exposure is split into, based on the selected fractions mode.
 * Off and Frames return at once. OptimalDose derives a count from the measured dose rate and the
 * configured optimal dose per fraction. Counts below two are then raised to a minimum, and counts
 * above the helper-computed maximum are clamped to it. A count in range is written into an
 * Acquisition built from the given one, and the camera may revise it, with any change reported
 * through the status service.
 */
using System;
using Applications.SciencesAppsShared.GeneralTem.UseCases;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models;
using Applications.SciencesAppsShared.Types.Enums;
using Applications.SciencesAppsShared.Types.Helpers;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Utilities
{
    public class FractionCalculator : IFractionCalculator
    {
        private IStatusUpdateService StatusUpdateService { get; }
        private IFractionationConfiguration FractionationConfiguration { get; }

        public FractionCalculator(IStatusUpdateService statusUpdateService, IFractionationConfiguration fractionationConfiguration)
        {
            StatusUpdateService = statusUpdateService;
            FractionationConfiguration = fractionationConfiguration;
        }

        public int ReviseNumberOfFractions(int numberOfFractions, FractionsEnum fractions, int numberOfFrames,
            bool useDriftAlignment, double exposureTime, MeasuredDoseRateValue measuredDoseRate,
            ICameraDetector cameraDetector, Acquisition acquisition)
        {
            // Off gives 0 and Frames gives one fraction per frame. Neither consults the maximum or
            // the camera.
            switch (fractions)
            {
                case FractionsEnum.Off:
                    return 0;
                case FractionsEnum.Frames:
                    return numberOfFrames;
            }

            var maximumNumberOfFractions = FractionationHelpers.MaximumNumberOfFractionsAllowed(useDriftAlignment, numberOfFrames, cameraDetector);

            if (fractions == FractionsEnum.OptimalDose)
            {
                if (measuredDoseRate != null)
                {
                    // Example: 2 s exposure × 30 dose/pixel/s ÷ 4 optimal dose per fraction = 15
                    // fractions after flooring.
                    numberOfFractions = Convert.ToInt32(Math.Floor(exposureTime * measuredDoseRate.MeasuredDosePerPixelPerSecond / FractionationConfiguration.OptimalDosePerFraction));
                }
                else
                {
                    // This fallback skips the minimum, maximum and camera revision steps entirely.
                    return 2; // set it as a default value as a fallback scenario
                }
            }

            // BioQuantum detectors may keep zero fractions. Other detectors fall into the minimum
            // rule below.
            if (numberOfFractions == 0 && cameraDetector is IBioQuantumCameraDetector)
            {
                return 0;
            }

            if (numberOfFractions <= 1 && !(cameraDetector is IBioQuantumCameraDetector))
            {
                // For example, a request of 0 with 10 frames becomes 2, and any request with 1
                // frame becomes 1. This return happens before the maximum check.
                return numberOfFrames == 1 ? 1 : 2; // Set the number of Fractions to 2 (min value ) or to 1 frame if there is 1 frame.
            }

            // A count over the maximum is returned as the maximum without camera revision. The
            // user is notified only in Auto mode and only when more than one fraction is allowed.
            if (numberOfFractions > maximumNumberOfFractions)
            {
                if (fractions == FractionsEnum.Auto && maximumNumberOfFractions > 1)
                {
                    StatusUpdateService.ReportNotification(useDriftAlignment
                        ? $"A maximum of {maximumNumberOfFractions} fractions is allowed when using Align with the current number of frames."
                        : $"A maximum of {maximumNumberOfFractions} fractions is allowed", null);
                }

                return maximumNumberOfFractions;
            }

            return ReviseViaCamera(numberOfFractions, numberOfFrames, cameraDetector, acquisition);
        }

        private int ReviseViaCamera(int numberOfFractions, int numberOfFrames, ICameraDetector cameraDetector,
            Acquisition acquisition)
        {
            var acq = new Acquisition(acquisition);

            // Existing fraction settings are cleared before the new count is set, so earlier
            // values cannot carry over into the camera's answer.
            FractionationHelpers.ClearFractionSettings(acq.Camera.CameraSpecificInput);
            FractionationHelpers.SetNumberOfFractionsToSetting(StatusUpdateService, cameraDetector, acq,
                acq.Camera.CameraSpecificInput, numberOfFractions, numberOfFrames);

            var revisedNumberOfFractions = FractionationHelpers.GetNumberOfFractionsInExposure(cameraDetector, acq,
                StatusUpdateService, null);
            // A null from the camera means no revision, so the requested count is kept.
            var value = revisedNumberOfFractions ?? numberOfFractions;
            if (value != numberOfFractions)
            {
                StatusUpdateService.ReportNotification($"The number of fractions was revised by the camera to {value}.", null);
            }

            return value;
        }
    }
}
