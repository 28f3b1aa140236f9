/*
 * A camera detector that declares the fractionation members of IFractionating and the linear-mode
 * flag of ICounting directly, not by inheriting them. It also adds frame timing, a dose-rate
 * coefficient and an optimal conversion range.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using Rendario.Imaging;
using Rendario.Types;
using Rendario.SharedObjects;
using Rendario.Applications.Common.Types;

namespace Rendario.Applications.Common.Omp.Interface
{
    public interface IFalconECCameraDetector : ICameraDetector
    {
        int NumberOfFrames { get; }
        FalconEcCameraDetectorType CameraType { get; }
        int MaximumNumberOfDoseFractions { get; }
        double OptimalECDoseRate { get; }
        /// <summary>
        /// Takes this detector's own parameter type and returns the frame count as an int, apart
        /// from the get-only NumberOfFrames above.
        /// </summary>
        int ReviseContextAndGetNumberOfFrames(IFalconECAcqParams acqParams);
        bool SupportsEquidistantFractionation { get; }
        bool SupportsVaridistantFractionation { get; }
        bool SupportsEerFractionation { get; }
        double FrameTime { get; }
        void SaveIntermediateImagesDefinition(ISubFrameParams subframeParams);
        string IntermediateImagesStorageLocation { get; set; }
        SetupVerResult VerifyFractions(ICameraAcqParams acqParams, out IVaridistantFractionation varidistantFractionation);
        int MultiplierForAlignedFractions { get; }
        bool IsLinearModeSupported { get; }
        double DoseRateMeterCoefficient { get; }
        /// <summary>
        /// A flag beside the OptimalConversionRange value it refers to.
        /// </summary>
        bool SupportsOptimalConversionRange { get; }
        RangeData<double> OptimalConversionRange { get; }
        RawImageResult AcquirePreviewImage(ICameraAcqParams acqParams);
    }
}
