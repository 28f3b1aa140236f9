/*
 * Offline implementation of acquisition: no hardware is read, and images come from
 * AcquisitionHelper at sizes derived from the request. The constructor keeps only those built-in
 * camera objects whose names appear in OfflineConfiguration, then selects the configured initial
 * camera. CurrentCamera is not stored: the getter derives it from insertion states, and the setter
 * retracts and inserts cameras. One-shot acquisitions raise AcquisitionStarted and then
 * AcquisitionFinished before returning. Continuous CCD acquisition raises Started on activation
 * and Finished on deactivation or failure, so the activate and deactivate calls must be paired.
 */
namespace Rendario.Applications.Common.Omp.Offline
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using Rendario.Applications.Common.Omp.Interface;
    using Rendario.Common;
    using Rendario.Imaging;
    using Rendario.SharedObjects;
    using Rendario.Common.gen.Metadata;

    using ICounting = Rendario.Applications.Common.Omp.Interface.ICounting;
    using IFractionating = Rendario.Applications.Common.Omp.Interface.IFractionating;
    using IAcquisition = Rendario.Applications.Common.Omp.Interface.IAcquisition;
    using IScanningDetector = Rendario.Applications.Common.Omp.Interface.IScanningDetector;

    internal class Acquisition : OmpBaseOffline, IAcquisition
    {
        private readonly AcquisitionHelper _acquisitionHelper;
        /// <summary>
        /// Backs GetSupportedScanningResolutions and supplies the largest X used by
        /// ToImageResolution, so it must hold at least one entry before any scanning acquisition,
        /// or Max throws.
        /// </summary>
        private readonly IResolution[] _scanningResolutions;
        /// <summary>
        /// Only the exposure and gain FluCam overload uses this size; the other overload takes its
        /// size from the readout area.
        /// </summary>
        private readonly Size _flucamImageSize = new Size(1024, 1024);
        /// <summary>
        /// Defaults of 2e-7 and 1e-5 apply until SetDwellTimeMinMax replaces them.
        /// </summary>
        private double _minDwellTime = 0.0000002;
        private double _maxDwellTime = 0.00001;

        public Acquisition(IResolution[] scanningResolutions)
        {
            _scanningResolutions = scanningResolutions;
            // The filtered list keeps this argument order, not the configuration order, so the
            // first matching entry here is the fallback current camera.
            AvailableCameras = new List<ICameraDetector>(IncludeConfiguredCameras(
                new OfflineSimpleCamera("BM Camera", Detector.Inline, CameraLocation.Standard),
                new OfflineBioQuantumCameraK2(),
                new OfflineBioQuantumCameraK3(),
                new OfflineCetaCamera(),
                new OfflineCetaFCamera(),
                new OfflineFalconEcCamera(),
                new OfflineDragonFlyCamera(),
                new OfflineEnergyFilteredDragonFlyCamera(),
                new OfflineOriusCamera(),
                new OfflineWideAngleCamera(),
                new OfflineSimpleCamera("Energy Filter", Detector.EnergyFilter, CameraLocation.Endoscopic),
                new OfflineFalcon4iCamera(),
                new OfflineEnergyFilteredFalcon4iCamera(),
                new OfflineFalcon4iSCamera(),
                new OfflineEnergyFilteredFalcon4iSCamera(),
                new OfflineFalconCCamera()));
            // Must follow the AvailableCameras assignment because it searches that list, and it
            // goes through the CurrentCamera setter, so it already retracts and inserts cameras.
            SetInitialCurrentCamera();

            // Empty handlers mean the events start non-null, so raising them before any subscriber
            // is attached is harmless.
            AcquisitionStarted = (c, e) => { };
            AcquisitionFinished = (c, e) => { };
            _acquisitionHelper = new AcquisitionHelper();
            FalconFramesManager = new OfflineFalconFramesManager();
        }

        /// <summary>
        /// Each configuration entry is "name" or "name, commercialName", and the commercial name
        /// defaults to the name. Every detector is paired with every entry and kept when both names
        /// match case-insensitively. For example, "Ceta" matches a detector whose Name and
        /// CommercialName are both "Ceta". Entries that match nothing are dropped, and an entry
        /// listed twice yields that detector twice.
        /// </summary>
        private static IEnumerable<ICameraDetector> IncludeConfiguredCameras(params ICameraDetector[] cameraDetectors)
        {
            var availableCameras = OfflineConfiguration
                .AvailableCameras
                .Select(availableCamera => availableCamera.Split(','))
                .Select(camera => ( name: camera.ElementAtOrDefault(0)?.Trim(), commercialName: camera.ElementAtOrDefault(1)?.Trim() ?? camera.ElementAtOrDefault(0)?.Trim() ))
                .ToList();

            var cameras = cameraDetectors
                .SelectMany(cameraDetector => availableCameras, (cameraDetector, availableCamera) => (cameraDetector, availableCamera))
                .Where(c => string.Equals(c.cameraDetector.Name, c.availableCamera.name, StringComparison.OrdinalIgnoreCase) &&
                            string.Equals(c.cameraDetector.CommercialName, c.availableCamera.commercialName ?? c.availableCamera.name, StringComparison.OrdinalIgnoreCase))
                .Select(c => c.cameraDetector);
            return cameras;
        }

        /// <summary>
        /// Parses the initial camera setting in the same "name[, commercialName]" format and falls
        /// back to the first available camera when nothing matches.
        /// </summary>
        private void SetInitialCurrentCamera()
        {
            var initialCurrentCamera = OfflineConfiguration.InitialCurrentCamera.Split(',');
            var cameraName = initialCurrentCamera.ElementAtOrDefault(0)?.Trim();
            var cameraCommercialName = initialCurrentCamera.ElementAtOrDefault(1)?.Trim() ?? cameraName;

            CurrentCamera = AvailableCameras.FirstOrDefault(c => string.Equals(c.Name, cameraName, StringComparison.OrdinalIgnoreCase) &&
                                                                 string.Equals(c.CommercialName, cameraCommercialName, StringComparison.OrdinalIgnoreCase)) ??
                            AvailableCameras.FirstOrDefault();
        }

        /// <summary>
        /// Written by SaveFalconFramesDefinition; nothing in this class reads it.
        /// </summary>
        internal IFalconAcqParams FalconCameraAcquisitionParams { get; set; }

        /// <summary>
        /// Stores the bounds as given, with no check that the minimum is below the maximum.
        /// </summary>
        public void SetDwellTimeMinMax(double dwellTimeMin, double dwellTimeMax)
        {
            _minDwellTime = dwellTimeMin;
            _maxDwellTime = dwellTimeMax;
        }

        public event EventHandler AcquisitionFinished;

        public event EventHandler<EventArgs<double>> AcquisitionStarted;

        public RawImageResult AcquireCcdImage(ICameraSetting cameraAndParams)
        {
            Log.Developer1.Information("AcquireCcdImage...");
            this.AcquisitionStarted?.Invoke(this, new EventArgs<double>(0.0));
            var cameraDetector = cameraAndParams.Detector;
            var acqParams = cameraAndParams.AcqParams;

            // Assigning the camera first retracts the other insertable cameras and inserts this
            // one, so CurrentCamera reflects the camera used.
            this.CurrentCamera = cameraDetector;
            var acquireCcdImage = acqParams.Readout.IntermediateImages
                ? this.AcquireWithIntermediateImages(cameraDetector, acqParams)
                : cameraDetector.AcquireImage(acqParams);
            this.AcquisitionFinished?.Invoke(this, EventArgs.Empty);
            return acquireCcdImage;
        }

        /// <summary>
        /// A camera that is both fractionating and counting fails the first test and takes the
        /// counting branch. A counting camera's params must be IFractionatingParams, or the cast
        /// throws. Cameras that are neither are rejected.
        /// </summary>
        private RawImageResult AcquireWithIntermediateImages(ICameraDetector camera, ICameraAcqParams acqParams)
        {
            IRawImageSet intermediateImages;
            RawImageResult result;
            if (camera is IFractionating && !(camera is ICounting))
            {
                // The frames manager has to record the params before AcquireImage, and it is
                // queried only afterwards for the frames that go with this acquisition.
                FalconFramesManager.FakeAcquireIntermediateImages(acqParams);
                result = camera.AcquireImage(acqParams);
                intermediateImages = FalconFramesManager.GetIntermediateImages();
            }
            else if (camera is ICounting)
            {
                var fractionatingParams = (IFractionatingParams) acqParams;
                var count = fractionatingParams.FractionationType.NumberOfFractions;
                result = camera.AcquireImage(acqParams);
                var size = result.RawImage.Size;
                // The intermediate set has one entry per fraction, each the size of the main
                // image; for example, 40 fractions of a 4096x4096 image.
                intermediateImages = new FakeFalconIntermediateImages(count, size);
            }
            else
            {
                throw new NotSupportedException("Fractions not supported by this camera");
            }
            // Rebuilds the result so it carries the intermediate images while keeping the camera's
            // raw image and metadata.
            return new RawImageResult(result.RawImage, intermediateImages, result.Metadata, OmpFactory.Instrument.MetadataConverterHelper);
        }

        public RawImage AcquireCcdImage(IFluCamDetector cameraDetector, IFlucamAcqParams acqParams)
        {
            Log.Developer1.Information("AcquireCcdImage...");
            return FakeAcquire(acqParams.Readout.Area.Size);
        }

        /// <summary>
        /// The exposure time and gain do not influence the result.
        /// </summary>
        public RawImage AcquireCcdImage(IFluCamDetector cameraDetector, double exposureTime, double gain)
        {
            Log.Developer1.Information("AcquireCcdImage...");
            return FakeAcquire(_flucamImageSize);
        }

        public RawImage AcquireImage(IScanningDetector scanningDetector, IRasterScanParams scanParams)
        {
            Log.Developer1.Information("AcquireImage...");
            return FakeAcquire(ToImageResolution(scanParams));
        }

        public RawImage AcquireImage(IPixelatingDetector pixelatingDetector, IRasterScanParams scanParams)
        {
            return null;
        }

        /// <summary>
        /// Both events fire before any image exists, and the returned sequence is lazy, so a new
        /// image is created for each key every time the caller enumerates it.
        /// </summary>
        public IEnumerable<KeyValuePair<string, RawImage>> AcquireImages(IEnumerable<IScanningDetector> scanningDetectors, IRasterScanParams scanParams)
        {
            Log.Developer1.Information("AcquireImages...");
            this.AcquisitionStarted?.Invoke(this, new EventArgs<double>(0.0));
            this.AcquisitionFinished?.Invoke(this, new EventArgs());

            return CreateSegmentScanningCollection(scanningDetectors, scanParams)
                    .Select(item => new KeyValuePair<string, RawImage>(item, _acquisitionHelper.CreateFakeImage(ToImageResolution(scanParams))));
        }

        /// <summary>
        /// Pixelating detectors add no entries; only the scanning detectors produce keys.
        /// </summary>
        public IEnumerable<KeyValuePair<string, RawImage>> AcquireImages(IEnumerable<IScanningDetector> scanningDetectors, IEnumerable<IPixelatingDetector>  pixelatingDetector, IRasterScanParams scanParams)
        {
            return AcquireImages(scanningDetectors, scanParams);
        }

        public IEnumerable<KeyValuePair<string, RawImageResult>> AcquireImagesWithMetadata(IEnumerable<IScanningDetector> scanningDetectors, IRasterScanParams scanParams)
        {
            Log.Developer1.Information("AcquireImagesWithMetadata...");
            this.AcquisitionStarted?.Invoke(this, new EventArgs<double>(0.0));
            this.AcquisitionFinished?.Invoke(this, new EventArgs());

            // Each result carries no intermediate images and an empty MetadataQuantified, and like
            // the plain overload it is built lazily on enumeration.
            return CreateSegmentScanningCollection(scanningDetectors, scanParams)
                .Select(item => new KeyValuePair<string, RawImageResult>(item,
                    new RawImageResult(_acquisitionHelper.CreateFakeImage(ToImageResolution(scanParams)), null, new Rendario.Common.Metadata.MetadataQuantified(), OmpFactory.Instrument.MetadataConverterHelper)));
        }

        public IEnumerable<KeyValuePair<string, RawImageResult>> AcquireImagesWithMetadata(IEnumerable<IScanningDetector> scanningDetectors,
                                                                                           IEnumerable<IPixelatingDetector> pixelatingDetectors,
                                                                                           IRasterScanParams scanParams)
        {
            return AcquireImagesWithMetadata(scanningDetectors, scanParams);
        }

        /// <summary>
        /// Produces one key per image. A multi-segment detector "DF" with enabled segments ["A",
        /// "B"] yields "DF.A" and "DF.B", and an empty segment list yields no key for it. Any other
        /// detector, or one missing from EnabledSegmentNames, yields its plain name.
        /// </summary>
        private static IEnumerable<string> CreateSegmentScanningCollection(IEnumerable<IScanningDetector> scanningDetectors, IRasterScanParams scanParams)
        {
            foreach (var scanningDetector in scanningDetectors)
            {
                if (scanningDetector is IMultiSegmentStemDetector &&
                    scanParams.EnabledSegmentNames != null &&
                    scanParams.EnabledSegmentNames.TryGetValue(scanningDetector.Name, out var segmentNames))
                {
                    foreach (var segmentName in segmentNames)
                    {
                        yield return scanningDetector.Name + "." + segmentName;
                    }
                }
                else
                {
                    yield return scanningDetector.Name;
                }
            }
        }


        /// <summary>
        /// Started is raised here, but Finished is raised only if starting throws; otherwise
        /// DeactivateCcdAcquisition raises it.
        /// </summary>
        public RawImage ActivateCcdAcquisition(IContinuousAcquisition detector, ICameraAcqParams acqParams, long integrationCount)
        {
            Log.Developer1.Information("Activating Ccd Acquisition...");

            this.AcquisitionStarted?.Invoke(this, new EventArgs<double>(0.0));
            try
            {
                return detector.StartContinuousAcquisition(acqParams, integrationCount);
            }
            catch
            {
                this.AcquisitionFinished?.Invoke(this, new EventArgs());
                throw;
            }
        }

        /// <summary>
        /// Logs before throwing, so the attempt still appears in the developer log.
        /// </summary>
        public RawImage ActivateContinuousImaging(IScanningDetector scanningDetector, IRasterScanParams scanParams, long averageCount)
        {
            Log.Developer1.Information("Activating Continuous Imaging...");
            throw new NotSupportedException();
        }

        public void ActivateSynchronizedImaging(IEnumerable<IScanningDetector> scanningDetector, IRasterScanParams scanParams)
        {
            throw new NotSupportedException();
        }

        public IEnumerable<KeyValuePair<string, RawImage>> AcquireNextSynchronizedFrames()
        {
            throw new NotSupportedException();
        }

        public RawImage AcquireNextSynchronizedFrame()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The integration count is ignored; this performs a single acquisition, which raises both
        /// events immediately.
        /// </summary>
        public RawImage ActivateFlucamAcquisition(IFluCamDetector cameraDetector, IFlucamAcqParams acqParams, long integrationCount)
        {
            Log.Developer1.Information("Activating Flucam Acquisition...");
            return AcquireCcdImage(cameraDetector, acqParams);
        }

        /// <summary>
        /// Same as the overload above: the count is ignored and one 1024x1024 image is returned.
        /// </summary>
        public RawImage ActivateFlucamAcquisition(IFluCamDetector cameraDetector, double exposureTime, double gain, long c)
        {
            Log.Developer1.Information("Activating Flucam Acquisition...");
            return AcquireCcdImage(cameraDetector, exposureTime, gain);
        }

        #region Cameras

        /// <summary>
        /// Fixed at construction; later changes to the configuration do not alter the list.
        /// </summary>
        public IList<ICameraDetector> AvailableCameras { get; }

        public bool IsFlucamOnAcquisitionServer => false;

        public ICameraDetector CurrentCamera
        {
            get => GetCurrentCamera();
            set => SetCurrentCamera(value);
        }

        /// <summary>
        /// Resolution order: the first insertable camera that is inserted, else the first
        /// non-insertable camera, else the first camera in the list; null only if the list is
        /// empty.
        /// </summary>
        private ICameraDetector GetCurrentCamera()
        {
            var insertableCameras = AvailableCameras.Where(camera => camera.Properties.Insertable);
            var insertedCamera = insertableCameras.FirstOrDefault(cam => cam.InsertionState == DetectorInsertionState.Inserted) ??
                                 AvailableCameras.FirstOrDefault(cam => !cam.Properties.Insertable);
            insertedCamera ??= AvailableCameras.FirstOrDefault();

            return insertedCamera;
        }

        /// <summary>
        /// The lookup compares Name exactly, so a name that differs only in case is ignored.
        /// Choosing a non-insertable camera retracts every insertable one, after which the getter
        /// returns the first non-insertable camera in the list.
        /// </summary>
        private void SetCurrentCamera(ICameraDetector camera)
        {
            var currentCamera = AvailableCameras.FirstOrDefault(x => x.Name == camera.Name);
            if (currentCamera != null)
            {
                var toRetract = AvailableCameras.Where(availableCamera => availableCamera != currentCamera && availableCamera.Properties.Insertable);
                foreach (var camera1 in toRetract)
                {
                    camera1.Retract();
                }

                if (currentCamera.Properties.Insertable)
                {
                    currentCamera.Insert();
                }
            }
        }

        /// <summary>
        /// The lookup is case-insensitive through ToLower, a null name is treated as empty, and
        /// null is returned when no camera matches. The setting pairs the camera with its own
        /// default acquisition params.
        /// </summary>
        public ICameraSetting GetCameraSetting(string name)
        {
            ICameraDetector camera = null;
            name ??= string.Empty;
            foreach (var availableCamera in AvailableCameras)
            {
                if (string.Compare(name.ToLower(), availableCamera.Name.ToLower(), StringComparison.Ordinal) == 0)
                {
                    camera = availableCamera;
                    break;
                }
            }
            if (camera == null)
            {
                return null;
            }

            var pixels = camera.GetDefaultAcqParams();
            return new CameraSetting(camera, pixels);
        }

        #endregion

        /// <summary>
        /// Only logs; one-shot acquisitions have already raised AcquisitionFinished.
        /// </summary>
        public void DeactivateAcquisition()
        {
            Log.Developer1.Information("Deactivation Acquisition...");
        }

        /// <summary>
        /// The finally block raises Finished even when stopping throws, which closes the Started
        /// raised by ActivateCcdAcquisition.
        /// </summary>
        public void DeactivateCcdAcquisition(IContinuousAcquisition detector)
        {
            Log.Developer1.Information("Deactivating Ccd Acquisition...");
            try
            {
                detector.StopContinuousAcquisition();
            }
            finally
            {
                this.AcquisitionFinished?.Invoke(this, EventArgs.Empty);
            }
        }
        
        /// <summary>
        /// Only logs; FluCam acquisitions hold no running state to stop.
        /// </summary>
        public void DeactivateFlucamAcquisition(IFluCamDetector detector)
        {
            Log.Developer1.Information("Activating Flucam Acquisition...");
        }

        public void GetDwellTimeMinMax(out double dwellTimeMin, out double dwellTimeMax)
        {
            dwellTimeMin = _minDwellTime;
            dwellTimeMax = _maxDwellTime;
        }

        /// <summary>
        /// Returns a new detector on each call rather than one shared instance.
        /// </summary>
        public IFluCamDetector FindFluCam()
        {
            return new OfflineFluCamCamera();
        }

        /// <summary>
        /// Returns the array passed to the constructor itself, typed as IList.
        /// </summary>
        public IList<IResolution> GetSupportedScanningResolutions()
        {
            return _scanningResolutions;
        }

        #region Falcon Camera
        /// <summary>
        /// Used by AcquireWithIntermediateImages to record and return Falcon intermediate frames.
        /// </summary>
        protected OfflineFalconFramesManager FalconFramesManager { get; }

        public void SaveFalconFramesDefinition(IFalconAcqParams acqParams)
        {
            FalconCameraAcquisitionParams = acqParams;
        }
        #endregion
        
        #region Helpers

        /// <summary>
        /// Both events fire before the image is created, so subscribers never see a gap between
        /// them.
        /// </summary>
        private RawImage FakeAcquire(Size imageSize)
        {
            AcquisitionStarted?.Invoke(this, new EventArgs<double>(0.0));
            this.AcquisitionFinished?.Invoke(this, EventArgs.Empty);
            return _acquisitionHelper.CreateFakeImage(imageSize);
        }

        /// <summary>
        /// The image is square and sized from the largest resolution X, divided by binning and then
        /// by the size reduction, using integer division. For example, a maximum X of 4096 with
        /// binning 2 and Quarter gives 4096 / 2 / 2 = 1024; Sixteenth would give 512.
        /// </summary>
        private Size ToImageResolution(IRasterScanParams scanParams)
        {
            var imageMax = (int) _scanningResolutions.Select(scanningResolution => scanningResolution.X).Max();
            int dimensionDividerBySizeDevide;
            switch (scanParams.Size)
            {
                case RasterScanImageSize.Quarter:
                    dimensionDividerBySizeDevide = 2;
                    break;
                case RasterScanImageSize.Sixteenth:
                    dimensionDividerBySizeDevide = 4;
                    break;
                default:
                    dimensionDividerBySizeDevide = 1;
                    break;
            }

            var image = imageMax / scanParams.Binning / dimensionDividerBySizeDevide;
            var imageResolution = new Size(image, image);
            return imageResolution;
        }
        #endregion
    }
}
