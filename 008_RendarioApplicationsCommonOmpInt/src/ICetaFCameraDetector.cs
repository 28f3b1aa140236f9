/*
 * A camera detector that fractionates exposures, with flags for three kinds of fractionation, a
 * fraction limit, frame time and a multiplier for aligned fractions.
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
    public interface ICetaFCameraDetector : ICameraDetector
    {
        bool SupportsEquidistantFractionation { get; }
        bool SupportsVaridistantFractionation { get; }
        bool SupportsEerFractionation { get; }
        int MaximumNumberOfDoseFractions { get; }
        double FrameTime { get; }
        int MultiplierForAlignedFractions { get; }
        void SaveIntermediateImagesDefinition(ISubFrameParams subframeParams);
        string IntermediateImagesStorageLocation { get; set; }
        /// <summary>
        /// Reports through SetupVerResult and hands back a varidistant fractionation through the
        /// out parameter.
        /// </summary>
        SetupVerResult VerifyFractions(ICameraAcqParams acqParams, out IVaridistantFractionation varidistantFractionation);
        RawImageResult AcquirePreviewImage(ICameraAcqParams acqParams);
        /// <summary>
        /// Takes the fractionated parameter type and returns the number of frames as an int.
        /// </summary>
        int ReviseContextAndGetNumberOfFrames(ICetaFAcqParams acqParams);
    }
}
