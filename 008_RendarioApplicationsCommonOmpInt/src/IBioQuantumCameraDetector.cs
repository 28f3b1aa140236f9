/*
 * Extends ICameraDetector with its model type, storage paths and preview file-name prefix, the
 * fractionation kinds it supports with the most dose fractions and frame time, super-resolution
 * factors, linear mode, dose rate coefficient, optimal conversion range and file formats.
 * VerifyFractions checks acquisition parameters and returns a SetupVerResult, handing a
 * varidistant fractionation back through an out parameter; SaveIntermediateImagesDefinition takes
 * sub-frame parameters, and the intermediate image location is settable.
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
    public interface IBioQuantumCameraDetector : ICameraDetector
    {
        BioQuantumCameraDetectorType CameraType { get; }
        string RootStoragePath { get; }
        int MultiplierForAlignedFractions { get; }
        bool NeedsCountsToElectronsCalibration { get; }
        bool SupportsEquidistantFractionation { get; }
        bool SupportsVaridistantFractionation { get; }
        bool SupportsEerFractionation { get; }
        int MaximumNumberOfDoseFractions { get; }
        double FrameTime { get; }
        IEnumerable<int> SupportedSuperResolutionFactors { get; set; }
        void SaveIntermediateImagesDefinition(ISubFrameParams subframeParams);
        string IntermediateImagesStorageLocation { get; set; }
        SetupVerResult VerifyFractions(ICameraAcqParams acqParams, out IVaridistantFractionation varidistantFractionation);
        bool IsLinearModeSupported { get; }
        double DoseRateMeterCoefficient { get; }
        bool SupportsOptimalConversionRange { get; }
        RangeData<double> OptimalConversionRange { get; }
        string FileNamePrefixForPreviewAcquisitions { get; }
        IEnumerable<ImageFileFormat> SupportedFileFormats { get; }
    }
}
