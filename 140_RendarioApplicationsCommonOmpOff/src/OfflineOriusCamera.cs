/*
 * Offline Orius camera that reuses the base acquisition and post-processes every image it returns.
 */
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class OfflineOriusCamera : OfflineCameraBase
    {
        public const string CameraName = "Orius";

        public OfflineOriusCamera() : base(CameraName, Detector.BgaCamera, CameraName)
        {
        }

        public override ICameraAcqParams GetDefaultAcqParams()
        {
            return new OfflineOriusAcqParams(this);
        }

        /// <summary>
        /// Takes the base result, inverts its raw image, then calls DecreaseDynamicRange with 10,
        /// in that order, and returns the same result object it got from the base.
        /// </summary>
        public override RawImageResult AcquireImage(ICameraAcqParams acqParams)
        {
            var result = base.AcquireImage(acqParams);
            // invert + reduce dynamic range
            var image = result.RawImage;
            AcquisitionHelper helper = new AcquisitionHelper();
            helper.InvertImage(ref image);
            helper.DecreaseDynamicRange(ref image, 10);
            return result;
        }
    }
}
