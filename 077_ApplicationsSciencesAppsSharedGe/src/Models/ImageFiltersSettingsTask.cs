/*
 * Drives a two-image comparison workflow for tuning image filter settings. The first image is
 * acquired, the user shifts or tilts, and then the second image is acquired; both are taken under
 * the instrument lock on a worker thread with the preset named in the filter configuration.
 * CompareImagesAsync then runs a shift measurement twice: once unfiltered and once with the
 * configured filters. It converts filter wavelengths into relative frequencies and pushes the
 * results into four display models. The two acquired images are kept alive through an owner ID
 * that the property setters register and release, and Dispose tears down the models, the images
 * and the lock-state subscription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Applications.SciencesAppsShared.General.UserInterface.Constants;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Factories;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Properties;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Utilities;
using Applications.SciencesAppsShared.HealthMonitoring.Enums;
using Applications.SciencesAppsShared.HealthMonitoring.Events;
using Applications.SciencesAppsShared.InfrastructureWpf.Models;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Applications.SciencesAppsShared.Types;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models
{
    /// <summary>
    /// Holds state between calls: the two acquired images persist until replaced, reset or
    /// disposed, and CompareImagesAsync needs both to exist first.
    /// </summary>
    public class ImageFiltersSettingsTask : IImageFiltersSettingsTask, IDisposable
    {
        /// <summary>
        /// Raised with the lock service's current IsLocked() value whenever that service reports a
        /// lock state change.
        /// </summary>
        public event EventHandler<bool> InstrumentLockStateChanged;

        private static readonly LogMessage _log = new LogMessage(Resources.LogOriginator, typeof(ImageFiltersSettingsTask));
        private Applications.SciencesAppsShared.HealthMonitoring.Events.IHealthMonitorPreparationEvents _healthMonitorPreparationEvents;

        private IImageFiltersConfigRepository ImageFiltersConfigRepository { get; }

        private IMicroscopeConfigRepository MicroscopeConfigRepository { get; }

        private IStatusUpdateService StatusUpdateService { get; }

        private IImageFiltersSettingsFactory ImageFiltersSettingsFactory { get; }

        private IInstrumentLockService InstrumentLockService { get; }

        private IImageDataModelFactory ImageDataModelFactory { get; }

        private ITaskExecutionService TaskExecutionService { get; }

        private ICrossCorrelationHelper CrossCorrelationHelper { get; }
        
        private IAutomateColumnValvesService AutomateColumnValvesService { get; }

        private IAcquireImageTaskFactory AcquireImageTaskFactory { get; }

        /// <summary>
        /// Threshold below which radii and sigmas are treated as zero in GetFrequencies, so tiny
        /// values never reach a division.
        /// </summary>
        private const double TenZepto = 1e-20;

        public ImageFiltersSettingsTask(
            [NotNull] IImageFiltersConfigRepository imageFiltersConfigRepository,
            [NotNull] IMicroscopeConfigRepository microscopeConfigRepository,
            [NotNull] IStatusUpdateService statusUpdateService,
            [NotNull] IImageFiltersSettingsFactory imageFiltersSettingsFactory,
            [NotNull] IInstrumentLockService instrumentLockService,
            [NotNull] IImageDataModelFactory imageDataModelFactory,
            [NotNull] ITaskExecutionService taskExecutionService,
            [NotNull] ICrossCorrelationHelper crossCorrelationHelper,
            [NotNull] IAutomateColumnValvesService automateColumnValvesService,
            [NotNull] IAcquireImageTaskFactory acquireImageTaskFactory,
            [NotNull] IHealthMonitorPreparationEvents healthMonitorPreparationEvents)
        {
            // Every dependency is required, so a null argument throws ArgumentNullException before
            // any display model is created or the lock event is subscribed.
            ImageFiltersConfigRepository = imageFiltersConfigRepository ?? throw new ArgumentNullException(nameof(imageFiltersConfigRepository));
            MicroscopeConfigRepository = microscopeConfigRepository ?? throw new ArgumentNullException(nameof(microscopeConfigRepository));
            StatusUpdateService = statusUpdateService ?? throw new ArgumentNullException(nameof(statusUpdateService));
            ImageFiltersSettingsFactory = imageFiltersSettingsFactory ?? throw new ArgumentNullException(nameof(imageFiltersSettingsFactory));
            InstrumentLockService = instrumentLockService ?? throw new ArgumentNullException(nameof(instrumentLockService));
            ImageDataModelFactory = imageDataModelFactory ?? throw new ArgumentNullException(nameof(imageDataModelFactory));
            TaskExecutionService = taskExecutionService ?? throw new ArgumentNullException(nameof(taskExecutionService));
            CrossCorrelationHelper = crossCorrelationHelper ?? throw new ArgumentNullException(nameof(crossCorrelationHelper));
            AutomateColumnValvesService = automateColumnValvesService ?? throw new ArgumentNullException(nameof(automateColumnValvesService));
            AcquireImageTaskFactory = acquireImageTaskFactory ?? throw new ArgumentNullException(nameof(acquireImageTaskFactory));
            _healthMonitorPreparationEvents = healthMonitorPreparationEvents ?? throw new ArgumentNullException(nameof(healthMonitorPreparationEvents));
            LeftTopImageDataModel = ImageDataModelFactory.CreateImageDataModel();
            LeftTopImageDataModel.Label = Resources.ImageFiltersSettingsTask_LeftTopImageDisplayLabel;
            RightTopImageDataModel = ImageDataModelFactory.CreateImageDataModel();
            RightTopImageDataModel.Label = Resources.ImageFiltersSettingsTask_RightTopImageDisplayLabel;
            CcUnfilteredImageDataModel = ImageDataModelFactory.CreateCrossCorrelationImageDataModel();
            CcUnfilteredImageDataModel.Label = Resources.ImageFiltersSettingsTask_CcUnfilteredImageDisplayLabel;
            CcFilteredImageDataModel = ImageDataModelFactory.CreateCrossCorrelationImageDataModel();
            CcFilteredImageDataModel.Label = Resources.ImageFiltersSettingsTask_CcFilteredImageDisplayLabel;
            // Both cross-correlation displays have automatic levelling switched off.
            CcFilteredImageDataModel.MainImage.AutoLevelsOption = AutoLevelsOption.None;
            CcUnfilteredImageDataModel.MainImage.AutoLevelsOption = AutoLevelsOption.None;
            // This subscription is removed again in Dispose(true).
            InstrumentLockService.LockStateChanged += LockService_LockStateChanged;
            // The GUID makes the owner ID unique to this instance, so two instances holding the
            // same image register separate owners.
            _imageOwnerId = $"_{GetType().Name}_{Guid.NewGuid()}";
        }

        private MicroscopeImage _acquiredFirstImage;
        private MicroscopeImage _acquiredSecondImage;

        /// <summary>
        /// Assigning releases this instance's ownership of the previous image and adds ownership of
        /// the new one; assigning null only releases.
        /// </summary>
        private MicroscopeImage AcquiredFirstImage
        {
            get { return _acquiredFirstImage; }
            set
            {
                _acquiredFirstImage?.ReleaseOwner(_imageOwnerId);
                _acquiredFirstImage = value;
                _acquiredFirstImage?.AddOwner(_imageOwnerId);
            }
        }

        private MicroscopeImage AcquiredSecondImage
        {
            get { return _acquiredSecondImage; }
            set
            {
                _acquiredSecondImage?.ReleaseOwner(_imageOwnerId);
                _acquiredSecondImage = value;
                _acquiredSecondImage?.AddOwner(_imageOwnerId);
            }
        }

        public IImageDataModel LeftTopImageDataModel { get; }

        public IImageDataModel RightTopImageDataModel { get; }

        public ICrossCorrelationImageDataModel CcUnfilteredImageDataModel { get; }

        public ICrossCorrelationImageDataModel CcFilteredImageDataModel { get; }

        public async Task AcquireFirstImageAsync()
        {
            StatusUpdateService.ClearStatus();

            CcUnfilteredImageDataModel.Reset();
            CcFilteredImageDataModel.Reset();
            LeftTopImageDataModel.Reset();

            // After a comparison, ApplyFilteredImages leaves filtered images in the top displays,
            // so the stored raw second image is put back on the right before the left is replaced.
            RightTopImageDataModel.MicroscopeImage = AcquiredSecondImage;

            await AcquireImageAsync(
                (acquiredImage) =>
                {
                    AcquiredFirstImage = acquiredImage;
                    LeftTopImageDataModel.MicroscopeImage = acquiredImage;
                });

            // AcquireImageAsync always invokes the callback, passing null on failure, so a
            // non-null left image means this acquisition succeeded.
            if (LeftTopImageDataModel.MicroscopeImage != null)
            {
                StatusUpdateService.ReportNotification("Image 1 acquired. Apply image shift or image tilt.");
            }
        }

        public async Task AcquireSecondImageAsync()
        {
            StatusUpdateService.ClearStatus();

            CcUnfilteredImageDataModel.Reset();
            CcFilteredImageDataModel.Reset();
            RightTopImageDataModel.Reset();

            // Restores the raw first image on the left in case a previous comparison left a
            // filtered image there.
            LeftTopImageDataModel.MicroscopeImage = AcquiredFirstImage;

            await AcquireImageAsync(
                (acquiredImage) =>
                {
                    AcquiredSecondImage = acquiredImage;
                    RightTopImageDataModel.MicroscopeImage = acquiredImage;
                });
        }

        public void ResetAllImages()
        {
            // Setting the properties to null goes through the setters, which release this
            // instance's ownership of the stored images.
            AcquiredFirstImage = null;
            AcquiredSecondImage = null;
            LeftTopImageDataModel.Reset();
            RightTopImageDataModel.Reset();
            CcUnfilteredImageDataModel.Reset();
            CcFilteredImageDataModel.Reset();
        }

        public async Task CompareImagesAsync()
        {
            StatusUpdateService.ClearStatus();

            // Progress goes to 10 here and then to 50 and 100 as the two comparison passes finish
            // inside the worker task.
            StatusUpdateService.ReportStatus("Comparing images", 10);
            object acquireLock = null;

            Task task = Task.Run(() =>
            {
                // The lock is taken on the worker thread and written to the captured local so the
                // finally block below can release it whether or not the task fails.
                acquireLock = InstrumentLockService.Lock(nameof(ImageFiltersSettingsTask));
                // The unfiltered pass runs first, then the filtered pass; each one builds its own
                // settings and measures the shift between the same two stored images.
                ApplyUnfilteredImages();
                StatusUpdateService.ReportProgress(false, 50);
                ApplyFilteredImages();
                StatusUpdateService.ReportProgress(false, 100);
            });

            try
            {
                // Any exception from the worker, including one raised because a stored image is
                // missing, surfaces here and is reported as an error instead of propagating.
                await task;
            }
            catch (Exception e)
            {
                StatusUpdateService?.ReportError($"Error when comparing images! {e.Message}");
            }
            finally
            {
                if (acquireLock != null)
                {
                    InstrumentLockService.Unlock(ref acquireLock);
                }

                StatusUpdateService?.ClearProgress();
            }
        }

        public void ImportSettings(string filepath)
        {
            ImageFiltersConfigRepository.ImportSettings(filepath);
        }

        public void ExportSettings(string filepath)
        {
            ImageFiltersConfigRepository.ExportSettings(filepath);
        }

        /// <summary>
        /// Shared acquisition path for both images: it takes the instrument lock, resolves the
        /// preset, acquires the image and then hands the result to the caller's callback.
        /// </summary>
        private async Task AcquireImageAsync(Action<MicroscopeImage> actionToExecuteOverAcquiredImage)
        {
            // Tells health monitoring that an image-filter acquisition is starting; this is raised
            // even if the lock is not obtained.
            _healthMonitorPreparationEvents.RaiseApplicationSetUpTimeChanged(ApplicationSetUpTime.ImageFilterAcquisition);

            MicroscopeImage acquiredImage = null;
            object acquireLock = null;

            Task<MicroscopeImage> task = Task.Run(() =>
            {
                acquireLock = InstrumentLockService.Lock(nameof(ImageFiltersSettingsTask));
                // If the lock cannot be obtained, nothing is acquired and the task yields null,
                // which flows to the callback like a failed acquisition.
                if (acquireLock == null)
                {
                    return null;
                }
                // The preset key comes from the image filter configuration, and the optics and
                // acquisition parameters are then taken from that preset.
                string presetKey = ImageFiltersConfigRepository.GetMicroscopeSetting<string>(MicroscopeConfigPropertyKeys.ImageFiltersSettingsDefaultAssociatedMicroscopeSetting);
                MicroscopeSettings settings = MicroscopeConfigRepository.GetSettingsForPreset(presetKey);

                return AcquireImage(settings.Optics, settings.Acquisition, presetKey);
            });

            try
            {
                acquiredImage = await task;
            }
            catch (AcquisitionException e)
            {
                // The three handlers report errors of increasing generality; every failure leaves
                // acquiredImage null and logs the full exception.
                StatusUpdateService?.ReportError("Error when acquiring image!, " + ExceptionMessageHelper.FormatMessage(e));
                _log.Developer2.Error("AcquireImageAsync", e.ToString());
            }
            catch (ScreenException e)
            {
                StatusUpdateService?.ReportError("Error when acquiring image, there is a problem with the fluscreen!");
                _log.Developer2.Error("AcquireImageAsync", e.ToString());
            }
            catch (Exception e)
            {
                StatusUpdateService?.ReportError("Error when acquiring image!");
                _log.Developer2.Error("AcquireImageAsync", e.ToString());
            }
            finally
            {
                // Runs on success and failure alike, so a failed acquisition clears the stored
                // image and its display. It runs before Dispose so the property setter and display
                // model take the image first.
                actionToExecuteOverAcquiredImage(acquiredImage);

                acquiredImage?.Dispose();

                if (acquireLock != null)
                {
                    // Unlock takes the reference by ref, and the lock is released only when one
                    // was actually obtained.
                    InstrumentLockService.Unlock(ref acquireLock);
                }

                StatusUpdateService?.ClearProgress();
            }
        }

        /// <summary>
        /// Chooses the acquisition route from the column operating mode. TEM uses a CCD acquisition
        /// with fixed local-acquisition options, STEM uses a STEM acquisition, and any other mode
        /// throws, which AcquireImageAsync's general catch reports.
        /// </summary>
        private MicroscopeImage AcquireImage(Optics optics, Acquisition acquisition, string presetName)
        {
            switch (optics.ColumnOperatingMode)
            {
                case ColumnOperatingMode.TEM:
                    return TaskExecutionService.AcquireCcdImage(optics, acquisition, presetName, AcquireImageTaskFactory,
                        false, AcquireCcdImageOptions.AcquireImageLocal, StatusUpdateService, null, false, AutomateColumnValvesService, false);

                case ColumnOperatingMode.STEM:
                    return TaskExecutionService.AcquireStemImage(acquisition,optics, presetName, AcquireImageTaskFactory,StatusUpdateService);
                default:
                    throw new ArgumentOutOfRangeException("Unexpected column mode.");
            }
        }

        // The owner ID to be used when the acquired images in this class are assigned
        private readonly string _imageOwnerId;
        /// <summary>
        /// Set by Dispose(bool) so repeated Dispose calls do nothing.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// The filtered input images are not requested here, so only the cross-correlation image
        /// and its shift data are shown.
        /// </summary>
        private void ApplyUnfilteredImages()
        {
            ImageFiltersSettings imgFilterSettings = ImageFiltersSettingsFactory.Get(ImageFiltersSettingsFilterType.Unfiltered);
            (MicroscopeImage _, MicroscopeImage _, MicroscopeImage crossCorrelationImage, IDictionary<string, System.Windows.Point> shiftData) = GetImagesForFilter(imgFilterSettings);

            CcUnfilteredImageDataModel.Reset();
            CcUnfilteredImageDataModel.MicroscopeImage = crossCorrelationImage;
            CcUnfilteredImageDataModel.ImageGraphicData = shiftData;
            // The image is disposed only after it has been assigned to the display model.
            crossCorrelationImage?.Dispose();
        }

        /// <summary>
        /// Requests the filtered input images as well, so the top displays switch from the raw
        /// acquisitions to their filtered versions.
        /// </summary>
        private void ApplyFilteredImages()
        {
            ImageFiltersSettings imgFilterSettings = ImageFiltersSettingsFactory.Get(ImageFiltersSettingsFilterType.Filtered1);
            (MicroscopeImage filteredImage1, MicroscopeImage filteredImage2, MicroscopeImage crossCorrelationImage, IDictionary<string, System.Windows.Point> shiftData) = GetImagesForFilter(imgFilterSettings, true);

            LeftTopImageDataModel.MicroscopeImage = filteredImage1;
            RightTopImageDataModel.MicroscopeImage = filteredImage2;
            CcFilteredImageDataModel.Reset();
            CcFilteredImageDataModel.MicroscopeImage = crossCorrelationImage;
            CcFilteredImageDataModel.ImageGraphicData = shiftData;
            // All three result images are disposed after assignment; the raw acquisitions stay in
            // AcquiredFirstImage and AcquiredSecondImage for the next comparison.
            filteredImage1?.Dispose();
            filteredImage2?.Dispose();
            crossCorrelationImage?.Dispose();
        }

        /// <summary>
        /// Builds a normalized cross-correlation shift measurement between the two stored images,
        /// using settings derived from filterSettings and the first image's pixel size.
        /// </summary>
        private (MicroscopeImage FilteredImage1, MicroscopeImage FilteredImage2, MicroscopeImage CrossCorrelationImage, IDictionary<string, Point>)
            GetImagesForFilter(ImageFiltersSettings filterSettings, bool returnFilteredInputImages = false)
        {

            // Pixel size is taken from the first image only and is used to turn filter wavelengths
            // into relative frequencies.
            double pixelSize = GetPixelSize(AcquiredFirstImage);

            MeasureShiftTask task = new MeasureShiftTask
            {
                NormalizedCrossCorrelation = true,
                Image1 = AcquiredFirstImage,
                Image2 = AcquiredSecondImage,
                ReturnFilteredInputImages = returnFilteredInputImages,
                Settings = GetMeasureShiftSettings(filterSettings, pixelSize)
            };

            IDictionary<string, Point> shiftData;
            try
            {
                // A failure is reported and logged and returns four nulls, so callers assign null
                // to their displays and clear them.
                task.Execute();
            }
            catch (Exception e)
            {
                string errorMessage = "Error occured while executing MeasureShiftTask: " + e.Message;
                StatusUpdateService.ReportError(errorMessage);
                _log.Notification.Error("GetFilteredImage", errorMessage);
                _log.Developer1.Error("GetFilteredImages", e.ToString());
                return (null, null, null, null);
            }

            // Converts the correlation image's custom data into named points, using the sizes of
            // the first image and the correlation image.
            shiftData = CrossCorrelationHelper.GetCorrelationData(
                (Dictionary<string, object>)task.CrossCorrelationImage.CustomData, AcquiredFirstImage?.Size, task.CrossCorrelationImage?.Size);
            return (task.FilteredImage1, task.FilteredImage2, task.CrossCorrelationImage, shiftData);
        }

        /// <summary>
        /// Combines fixed measurement options with the user's filter choices. Frame size and
        /// Gaussian-Laplacian scale are 0, there is no padding, images are capped at 2048, and a
        /// median filter of size 3 is used when enabled or 0 when disabled.
        /// </summary>
        private static MeasureShiftSettings GetMeasureShiftSettings(ImageFiltersSettings imgFiltersSettings, double aPixelSize)
        {
            (BandPassFilter high, BandPassFilter low) = GetFrequencies(imgFiltersSettings.HighPassFilter, imgFiltersSettings.LowPassFilter, aPixelSize);

            return new MeasureShiftSettings
            {
                RelativeFrameSizeImage1 = 0.0,
                GaussianLaplacianScale = 0.0,
                PadToDoubleSize = false,
                MaximumImageSize = 2048,
                ExcludePeakAtZero = false,

                RemoveHotPixels = imgFiltersSettings.RemoveXRays,
                SuppressPeakAtZero = imgFiltersSettings.SuppressPeakAtZero,
                ApplyHanningWindow = imgFiltersSettings.AddHanningWindow,
                MedianFilterSize = imgFiltersSettings.AddMedianFilter ? 3 : 0,
                UseMutualCorrelation = imgFiltersSettings.AddMutualCorrelationFilter,
                RelativeTaperSize = TaperingHelper.GetValue(imgFiltersSettings.Tapering),
                BandPassGaussianHighFrequency = high.Radius,
                BandPassGaussianHighSigma = high.Sigma,
                BandPassGaussianLowFrequency = low.Radius,
                BandPassGaussianLowSigma = low.Sigma,
            };
        }

        /// <summary>
        /// Averages the X and Y pixel sizes; for example, 0.2 and 0.4 give 0.3. It reads the
        /// nullable values directly, so the image must carry a spatial scale.
        /// </summary>
        private static double GetPixelSize(MicroscopeImage image)
        {
            return (image.SpatialScale.Value.PixelSize.X.Value + image.SpatialScale.Value.PixelSize.Y.Value) / 2;
        }

        /// <summary>
        /// Turns wavelength-style radius and sigma into frequencies relative to the pixel size,
        /// capped at 1.0. The tuple it returns holds the low-pass result first, which the caller
        /// binds to its high-frequency parameters, and the high-pass result second.
        /// </summary>
        private static (BandPassFilter HighPass, BandPassFilter LowPass) GetFrequencies(
            BandPassFilter highPassWaveLength, BandPassFilter lowPassWaveLength, double pixelSize)
        {
            double highPassRadius = highPassWaveLength.Radius;
            double highPassSigma = highPassWaveLength.Sigma;
            double lowPassRadius = lowPassWaveLength.Radius;
            double lowPassSigma = lowPassWaveLength.Sigma;

            BandPassFilter lowPass = new BandPassFilter();
            BandPassFilter highPass = new BandPassFilter();

            // For example, with a pixel size of 2e-10 and a low-pass radius of 1e-9 the frequency
            // is 0.2; a radius at or below TenZepto gives 1.0.
            lowPass.Radius = lowPassRadius > TenZepto ? Math.Min(pixelSize / lowPassRadius, 1.0) : 1.0;

            // With a radius of 1e-9 and a sigma of 5e-10: 2e-10/5e-10 - 2e-10/1e-9 = 0.4 - 0.2 =
            // 0.2.
            lowPass.Sigma = lowPassSigma > TenZepto
                ? lowPassRadius - lowPassSigma > TenZepto ? Math.Min(pixelSize / (lowPassRadius - lowPassSigma) - pixelSize / lowPassRadius, 1.0) : 1.0 // sigma >= lowPassRadius, which is invalid.
                : 0.0; // Sigma == 0, [ can not be < 0 as this is checked when the filter is applied

            // Unlike the low-pass case, a zero high-pass radius gives 0.0. For example, a radius
            // of 1e-8 gives 2e-10/1e-8 = 0.02.
            highPass.Radius = highPassRadius > TenZepto ? Math.Min(pixelSize / highPassRadius, 1.0) : 0.0;

            // With a high-pass radius of 1e-8 and a sigma of 1e-8: 0.02 - 2e-10/2e-8 = 0.02 - 0.01
            // = 0.01.
            highPass.Sigma = highPassSigma > TenZepto
                ? Math.Min(pixelSize / highPassRadius - pixelSize / (highPassRadius + highPassSigma), 1.0)
                : 0.0;

            return (lowPass, highPass);
        }

        #region IDisposable Support

        /// <summary>
        /// Only the disposing path frees resources; a second call returns early because of
        /// _disposed.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                LeftTopImageDataModel?.Dispose();
                RightTopImageDataModel?.Dispose();
                CcUnfilteredImageDataModel?.Dispose();
                CcFilteredImageDataModel?.Dispose();
                // Nulling each image after disposing it also makes the setter release this
                // instance's owner registration.
                AcquiredFirstImage?.Dispose();
                AcquiredFirstImage = null;
                AcquiredSecondImage?.Dispose();
                AcquiredSecondImage = null;
                InstrumentLockService.LockStateChanged -= LockService_LockStateChanged;
            }

            _disposed = true;
        }

        private void LockService_LockStateChanged(object sender, EventArgs e)
        {
            // The event is forwarded only when the sender is a lock service, because its current
            // state is read from that sender.
            if (sender is IInstrumentLockService service)
            {
                InstrumentLockStateChanged?.Invoke(this, service.IsLocked());
            }
        }

        /// <inheritdoc />
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
