/*
 * Takes images from cameras, the FluCam and scanning or pixelating detectors, as single shots, as
 * batches of string-keyed pairs, or as continuous and synchronized runs. The continuous runs are
 * started by Activate methods that each have a matching Deactivate method, and
 * DeactivateAcquisition takes no detector. Scan dwell time bounds are set and read as a pair; the
 * current camera, the available cameras, named camera settings and the supported scan resolutions
 * are also exposed.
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
    public interface IAcquisition
    {
        void SetDwellTimeMinMax(double dwellTimeMin, double dwellTimeMax);
        event EventHandler AcquisitionFinished;
        event EventHandler<EventArgs<double>> AcquisitionStarted;
        /// <summary>
        /// This overload returns a RawImageResult, while the FluCam overloads return a bare
        /// RawImage.
        /// </summary>
        RawImageResult AcquireCcdImage(ICameraSetting cameraAndParams);
        RawImage AcquireCcdImage(IFluCamDetector cameraDetector, IFlucamAcqParams acqParams);
        RawImage AcquireCcdImage(IFluCamDetector cameraDetector, double exposureTime, double gain);
        RawImage AcquireImage(IScanningDetector scanningDetector, IRasterScanParams scanParams);
        RawImage AcquireImage(IPixelatingDetector pixelatingDetector, IRasterScanParams scanParams);
        /// <summary>
        /// One IRasterScanParams applies to every detector in the list; each result pairs a string
        /// key with its image.
        /// </summary>
        IEnumerable<KeyValuePair<string, RawImage>> AcquireImages(IEnumerable<IScanningDetector> scanningDetectors, IRasterScanParams scanParams);
        IEnumerable<KeyValuePair<string, RawImage>> AcquireImages(IEnumerable<IScanningDetector> scanningDetectors, IEnumerable<IPixelatingDetector> pixelatingDetector, IRasterScanParams scanParams);
        /// <summary>
        /// Same inputs as AcquireImages, but each image comes as a RawImageResult instead of a
        /// RawImage.
        /// </summary>
        IEnumerable<KeyValuePair<string, RawImageResult>> AcquireImagesWithMetadata(IEnumerable<IScanningDetector> scanningDetectors, IRasterScanParams scanParams);
        IEnumerable<KeyValuePair<string, RawImageResult>> AcquireImagesWithMetadata(IEnumerable<IScanningDetector> scanningDetectors, IEnumerable<IPixelatingDetector> pixelatingDetectors, IRasterScanParams scanParams);
        /// <summary>
        /// The count is a long, and the call returns a RawImage; DeactivateCcdAcquisition takes the
        /// same IContinuousAcquisition detector.
        /// </summary>
        RawImage ActivateCcdAcquisition(IContinuousAcquisition detector, ICameraAcqParams acqParams, long integrationCount);
        RawImage ActivateContinuousImaging(IScanningDetector scanningDetector, IRasterScanParams scanParams, long averageCount);
        /// <summary>
        /// Returns nothing; frames of the synchronized run come from AcquireNextSynchronizedFrames
        /// or AcquireNextSynchronizedFrame.
        /// </summary>
        void ActivateSynchronizedImaging(IEnumerable<IScanningDetector> scanningDetector, IRasterScanParams scanParams);
        IEnumerable<KeyValuePair<string, RawImage>> AcquireNextSynchronizedFrames();
        RawImage AcquireNextSynchronizedFrame();
        RawImage ActivateFlucamAcquisition(IFluCamDetector cameraDetector, IFlucamAcqParams acqParams, long integrationCount);
        RawImage ActivateFlucamAcquisition(IFluCamDetector cameraDetector, double exposureTime, double gain, long c);
        bool IsFlucamOnAcquisitionServer { get; }
        ICameraDetector CurrentCamera { get; set; }
        ICameraSetting GetCameraSetting(string name);
        void DeactivateCcdAcquisition(IContinuousAcquisition detector);
        void DeactivateFlucamAcquisition(IFluCamDetector detector);
        /// <summary>
        /// Hands back the two dwell time bounds through out parameters, in the argument order
        /// SetDwellTimeMinMax uses.
        /// </summary>
        void GetDwellTimeMinMax(out double dwellTimeMin, out double dwellTimeMax);
        IFluCamDetector FindFluCam();
        IList<IResolution> GetSupportedScanningResolutions();
        void SaveFalconFramesDefinition(IFalconAcqParams acqParams);
        IList<ICameraDetector> AvailableCameras { get; }
        void DeactivateAcquisition();
    }
}
