/*
 * Acquires a fractionated preview image on a thread-pool thread and publishes it, together with
 * the intermediate preview image set, through ImageAcquired. The worker takes the instrument lock,
 * raises Started, raises the health monitor's set-up-time preset event, and, when the lock was
 * granted, calls AcquirePreviewImage with the current optics and acquisition settings. The
 * intermediate set comes back through a ref into a variable shared with the code after the await.
 * Failures are reported and logged instead of thrown. After the await, Stopped is raised, and a
 * non-null image triggers ImageAcquired and then the health monitor's preview event.
 */
using System;
using Applications.SciencesAppsShared.General.UserInterface.Constants;
using Applications.SciencesAppsShared.General.UserInterface.Models;
using Applications.SciencesAppsShared.HealthMonitoring.Events;
using Applications.SciencesAppsShared.Types.Helpers;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.Applications.Common.Types;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models
{
    public class FractionationImageAcquisitionService: IFractionatingPreviewImageAcquisitionService
    {
        private static readonly LogMessage Log = new LogMessage(Properties.Resources.LogOriginator, typeof(FractionationImageAcquisitionService));
        private ITaskExecutionService TaskExecutionServiceProxy { get; }
        private IStatusUpdateService StatusUpdateService { get; }
        private IModuleConfigurationService<MicroscopeSettings> MicroscopeConfigurationService { get; }
        private IInstrumentLockService InstrumentLockService { get; }
        private IHealthMonitorPreparationEvents HmPrepEvents { get; }
        public IAcquireImageTaskFactory AcquireImageTaskFactory { get; }

        public event EventHandler<ImageAcquiredEventArgs> ImageAcquired;

        public event EventHandler<ImageAcquisitionStatus> ImageAcquisitionStatusChanged;

        public FractionationImageAcquisitionService(ITaskExecutionService taskExecutionServiceProxy, IStatusUpdateService statusUpdateService,
            IModuleConfigurationService<MicroscopeSettings> microscopeConfigurationService, IInstrumentLockService instrumentLockService,
            IHealthMonitorPreparationEvents hmPrepEvents, IAcquireImageTaskFactory acquireImageTaskFactory)
        {
            // Every dependency is required; a null argument throws ArgumentNullException here, so
            // later members use the dependencies without checks.
            TaskExecutionServiceProxy = taskExecutionServiceProxy ?? throw new ArgumentNullException(nameof(taskExecutionServiceProxy));
            StatusUpdateService = statusUpdateService ?? throw new ArgumentNullException(nameof(statusUpdateService));
            MicroscopeConfigurationService = microscopeConfigurationService ?? throw new ArgumentNullException(nameof(microscopeConfigurationService));
            InstrumentLockService = instrumentLockService ?? throw new ArgumentNullException(nameof(instrumentLockService));
            HmPrepEvents = hmPrepEvents ?? throw new ArgumentNullException(nameof(hmPrepEvents));
            AcquireImageTaskFactory = acquireImageTaskFactory ?? throw new ArgumentNullException(nameof(acquireImageTaskFactory));
        }

        public async System.Threading.Tasks.Task AcquireImageAsync()
        {
            // Captured by the lambda and filled through the ref argument; it is read only after
            // the await, when the worker has finished writing it.
            IPreviewMicroscopeImageSet intermediateImages = null;
            var imageTask = System.Threading.Tasks.Task.Run(() =>
            {
                // Declared before try so that finally can tell whether Lock returned a token,
                // including when Lock itself throws.
                object lockToken = null;
                try
                {
                    lockToken = InstrumentLockService.Lock(nameof(FractionationImageAcquisitionService));
                    ImageAcquisitionStatusChanged?.Invoke(this, ImageAcquisitionStatus.Started);
                    
                    HmPrepEvents.RaiseApplicationSetUpTimePresetChanged(MicroscopeConfigurationService.CurrentKey);

                    if (lockToken != null)
                    {
                    
                        // Returns the final image while intermediateImages receives the preview
                        // set through the ref argument.
                        return TaskExecutionServiceProxy.AcquirePreviewImage(
                            MicroscopeConfigurationService.Current.Value.Optics,
                            MicroscopeConfigurationService.Current.Value.Acquisition,
                            "DirectDetectionCameraFractions",
                            AcquireImageTaskFactory,
                            ref intermediateImages,
                            progressReportingService: StatusUpdateService);
                    }
                }
                catch (AcquisitionException e)
                {
                    // The catch blocks go from specific to general, as in the diffraction service:
                    // each reports an error, logs the exception, and lets the lambda return null.
                    StatusUpdateService?.ReportError(
                        $"Error when acquiring image!, {e.FormatMessage()}");
                    Log.Developer.Error(nameof(AcquireImageAsync), $"{e}");
                }
                catch (ScreenException e)
                {
                    StatusUpdateService?.ReportError(
                        $"Error when acquiring image, there is a problem with the fluscreen!");
                    Log.Developer.Error(nameof(AcquireImageAsync), $"{e}");
                }
                catch (Exception e)
                {
                    StatusUpdateService?.ReportError("Error when acquiring image!");
                    Log.Developer.Error(nameof(AcquireImageAsync), $"{e}");
                }
                finally
                {
                    // Unlock is called only for a granted token, on success and failure alike.
                    if (lockToken != null)
                    {
                        InstrumentLockService.Unlock(ref lockToken);
                    }
                }

                return null;
            });
            // Exceptions are handled inside the lambda, so the await yields either an image or
            // null.
            MicroscopeImage newImage = await imageTask;
            ImageAcquisitionStatusChanged?.Invoke(this, ImageAcquisitionStatus.Stopped);
            if (newImage != null)
            {
                // intermediateImages is passed as the worker left it, which may be null.
                OnImageAcquired(newImage, intermediateImages);
                StatusUpdateService?.ReportStatus("Ready!");
            }

            StatusUpdateService?.ClearProgress();
        }

        private void OnImageAcquired(MicroscopeImage newImage, IPreviewMicroscopeImageSet previewImageSet)
        {
            // Subscribers see the image first; the health monitor's preview event follows, with
            // the current settings key.
            ImageAcquired?.Invoke(this, new ImageAcquiredEventArgs() { MicroscopeImage = newImage, PreviewMicroscopeImageSet = previewImageSet });
            HmPrepEvents.RaisePreviewAcquired(MicroscopeConfigurationService.CurrentKey);
        }
    }
}
