/*
 * Offline Ceta-F camera that reports fixed fractionation capabilities and returns
 * OfflineCetaFAcqParams bound to itself as its default parameters. Only equidistant fractionation
 * is advertised, with 0.04 s frames and at most 20 fractions. Fraction verification passes for any
 * parameters, and previews are not supported.
 */
using System;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Interface;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class OfflineCetaFCamera : OfflineCameraBase, ICetaFCameraDetector, IFractionating
    {
        public OfflineCetaFCamera() : base("BM-Ceta", Detector.Ceta, "Ceta-F speed")
        {
        }

        public bool SupportsEquidistantFractionation => true;
        public bool SupportsVaridistantFractionation => false;
        public bool SupportsEerFractionation => false;
        public int MaximumNumberOfDoseFractions => 20;
        public double FrameTime => 0.04;
        public int MultiplierForAlignedFractions => 1;
        
        public override ICameraAcqParams GetDefaultAcqParams()
        {
            return new OfflineCetaFAcqParams(this);
        }

        public void SaveIntermediateImagesDefinition(ISubFrameParams subframeParams)
        {

        }

        public string IntermediateImagesStorageLocation { get; set; }

        /// <summary>
        /// Passes for any input and always reports no varidistant fractionation through the out
        /// parameter.
        /// </summary>
        public SetupVerResult VerifyFractions(ICameraAcqParams acqParams,
                                              out IVaridistantFractionation varidistantFractionation)
        {
            varidistantFractionation = null;
            return SetupVerResult.Pass;
        }

        public RawImageResult AcquirePreviewImage(ICameraAcqParams acqParams)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns 20 whatever the parameters hold; the exposure-based count in
        /// OfflineCetaFAcqParams (exposure / 0.04, e.g. 25 for 1 s) is not consulted.
        /// </summary>
        public int ReviseContextAndGetNumberOfFrames(ICetaFAcqParams acqParams)
        {
            return MaximumNumberOfDoseFractions;
        }
    }
}
