/*
 * Acquires a low-dose preview image on a background thread while holding the instrument lock, then
 * reports the outcome to subscribers and the status service. Inside the background task,
 * AcquireImageAsync takes the lock, raises Started and a set-up-time preset event, and prepares
 * file storage when the camera is a direct detector. It then passes the capture to the task
 * execution service along with the current optics, acquisition settings and configuration key.
 * Failures are reported and logged inside the task, which then yields null. After the await, Ended
 * is raised. Only a non-null image triggers ImageAcquired, a preview-acquired health event and a
 * Ready status.
 */
namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;

    using Rendario.Applications.Common.Logging;
    using Rendario.Applications.Common.Omp.Interface;
    using Rendario.Applications.Common.Services;
    using Rendario.Applications.Common.Tasks;
    using Rendario.Applications.Common.Types;
    using Rendario.SharedObjects;

    using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Properties;

    using Applications.SciencesAppsShared.General.UserInterface.Constants;
    using Applications.SciencesAppsShared.General.UserInterface.Models;
    using Applications.SciencesAppsShared.HealthMonitoring.Events;
    using Applications.SciencesAppsShared.Types.Helpers;

    /// <summary>
    /// Provides functionality to acquire preview images from the microscope.
    /// </summary>
    public class ImageAcquisitionService : IPreviewImageAcquisitionService
    {
        private static readonly LogMessage Log = new LogMessage(Resources.LogOriginator, typeof(ImageAcquisitionService));

        /// <summary>
        /// Use of ensure low dose shutters is set to false according to microscope team.
        /// </summary>
        private const bool EnsureLowDoseShutters = false;
        /// <summary>
        /// These collaborators are set once in the constructor and never reassigned. No null checks
        /// are made on them here.
        /// </summary>
        private readonly ITaskExecutionService taskExecutionServiceProxy;
        private readonly IStatusUpdateService statusUpdateService;
        private readonly IModuleConfigurationService<MicroscopeSettings> microscopeConfigurationService;
        private readonly IInstrumentLockService instrumentLockService;
        private readonly IDirectoryHelper directoryHelper;
        private readonly IMicroscopeService microscopeService;
        private readonly IHealthMonitorPreparationEvents healthMonitorPreparationEvents;
        private readonly IAutomateColumnValvesService automateColumnValvesService;
        private readonly IAcquireImageTaskFactory acquireImageTaskFactory;

        public event System.EventHandler<Applications.SciencesAppsShared.General.UserInterface.Models.ImageAcquiredEventArgs> ImageAcquired;
        /// <summary>
        /// Started is raised on a thread-pool thread inside Task.Run, and only once the lock is
        /// held. Ended is raised after the await, including when the lock was not obtained or
        /// acquisition failed.
        /// </summary>
        public event System.EventHandler<ImageAcquisitionStatus> ImageAcquisitionStatusChanged;
        /// <summary>
        /// Becomes false after the first failed delete of the preview folder, so that failure is
        /// shown to the user at most once per instance.
        /// </summary>
        private bool showNotificationWhenPreviewDeleteFails = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageAcquisitionService"/> class.
        /// </summary>
        /// <param name="taskExecutionServiceProxy">
        /// The task execution service proxy.
        /// </param>
        /// <param name="statusUpdateService">
        /// The status update service.
        /// </param>
        /// <param name="microscopeConfigurationService">
        /// A Microscope configuration service of type <see cref="MicroscopeSettings"/> .
        /// </param>
        /// <param name="instrumentLockService">
        /// The instrument lock service.
        /// </param>
        /// <param name="directoryHelper">
        /// Directory helper
        /// </param>
        /// <param name="microscopeService">
        /// Use to get the name of the current active detector (useful when it changes)
        /// </param>
        /// <param name="healthMonitorPreparationEvents">
        /// Use to handle the Health Monitor capturing perparation ticks
        /// </param>
        /// <param name="automateColumnValvesService">
        /// Use to handle the automatic control of column valves if needed
        /// </param>
        /// <param name="acquireImageTaskFactory"> Used to create acquire image tasks </param>
        public ImageAcquisitionService(
            ITaskExecutionService taskExecutionServiceProxy,
            IStatusUpdateService statusUpdateService,
            IModuleConfigurationService<MicroscopeSettings> microscopeConfigurationService,
            IInstrumentLockService instrumentLockService,
            IDirectoryHelper directoryHelper,
            IMicroscopeService microscopeService,
            IHealthMonitorPreparationEvents healthMonitorPreparationEvents,
            IAutomateColumnValvesService automateColumnValvesService,
            IAcquireImageTaskFactory acquireImageTaskFactory)
        {
            this.taskExecutionServiceProxy = taskExecutionServiceProxy;
            this.statusUpdateService = statusUpdateService;
            this.microscopeConfigurationService = microscopeConfigurationService;
            this.instrumentLockService = instrumentLockService;
            this.directoryHelper = directoryHelper;
            this.microscopeService = microscopeService;
            this.healthMonitorPreparationEvents = healthMonitorPreparationEvents;
            this.automateColumnValvesService = automateColumnValvesService;
            this.acquireImageTaskFactory = acquireImageTaskFactory;
        }

        /// <summary>
        /// Perform image acquisition in background.
        /// </summary>
        public async Task AcquireImageAsync()
        {
            // Task.Run keeps the blocking capture off the caller's thread. The task's result is
            // either the acquired image or null.
            Task<MicroscopeImage> backgroundTask = Task.Run(() =>
            {
                // When Lock returns null, the whole body is skipped and null is returned without
                // any error report. Ended is still raised, and progress is still cleared.
                object lockToken = this.instrumentLockService.Lock("ImageAcquisitionService");
                if (lockToken != null)
                {
                    try
                    {
                        this.ImageAcquisitionStatusChanged?.Invoke(this, ImageAcquisitionStatus.Started);
                        this.healthMonitorPreparationEvents.RaiseApplicationSetUpTimePresetChanged(this.microscopeConfigurationService.CurrentKey);

                        // Returns null for cameras that are not direct detectors, and that null is
                        // passed on as the storage argument.
                        var preparationPreviewImageStorage   = InitializeDirectDetectionPreview();

                        // Blocks this background thread until the capture returns. The settings
                        // come from the current microscope configuration, read at this moment.
                        MicroscopeImage microscopeImage = this.taskExecutionServiceProxy.AcquireCcdImage(
                            this.microscopeConfigurationService.Current.Value.Optics, 
                            this.microscopeConfigurationService.Current.Value.Acquisition, 
                            this.microscopeConfigurationService.Current.Key,
                            this.acquireImageTaskFactory,
                            false, 
                            AcquireCcdImageOptions.LowDoseAcquisition, 
                            this.statusUpdateService, 
                            preparationPreviewImageStorage,
                            false, 
                            this.automateColumnValvesService,
                            false);
                        return microscopeImage;
                    }
                    catch (AcquisitionException exception)
                    {
                        // AcquisitionException and ScreenException get specific messages, and
                        // every other exception is caught by the general handler. In each case the
                        // lambda falls through to return null.
                        this.statusUpdateService?.ReportError($"Error when acquiring image!, {exception.FormatMessage()}");
                        Log.Developer2.Error(nameof(AcquireImageAsync), exception.ToString(), new object[0]);
                    }
                    catch (ScreenException exception)
                    {
                        this.statusUpdateService?.ReportError("Error when acquiring image, there is a problem with the fluscreen!");
                        Log.Developer2.Error(nameof(AcquireImageAsync), exception.ToString(), new object[0]);
                    }
                    catch (Exception exception)
                    {
                        this.statusUpdateService?.ReportError("Error when acquiring image!");
                        Log.Developer2.Error(nameof(AcquireImageAsync), exception.ToString(), new object[0]);
                    }
                    finally
                    {
                        // Runs after success and after every caught failure, so the lock is
                        // released before the image or null is handed back. The token is passed by
                        // ref.
                        this.instrumentLockService.Unlock(ref lockToken);
                    }
                }

                // Reached when the lock was not obtained or when a handler above caught an
                // exception.
                return null;
            });
            MicroscopeImage newImage = await backgroundTask;
            this.ImageAcquisitionStatusChanged?.Invoke(this, ImageAcquisitionStatus.Ended);
            // A null image means the lock was not taken or acquisition failed. In that case
            // subscribers get no ImageAcquired event and the status is not set to Ready.
            if(newImage != null)
            {
                this.OnImageAcquired(newImage);
                this.statusUpdateService?.ReportStatus("Ready!");
            }
            // Runs after both the successful and the null outcomes.
            this.statusUpdateService?.ClearProgress();
        }

        private void OnImageAcquired(MicroscopeImage newImage)
        {
            // Subscribers are notified before the health monitor is told of the preview. The
            // health monitor event uses the configuration key that is current at that moment.
            ImageAcquired?.Invoke(this, new ImageAcquiredEventArgs { MicroscopeImage = newImage });

            healthMonitorPreparationEvents.RaisePreviewAcquired(this.microscopeConfigurationService.CurrentKey);
        }

        private ImageStorageParameters InitializeDirectDetectionPreview()
        {
            // A null detector also fails this type pattern, so only an IBioQuantumCameraDetector
            // gets past this point with directDetector assigned.
            if (!(GetCameraDetector() is IBioQuantumCameraDetector directDetector))
            {
                // not a direct detector; nothing to do
                return null;
            }

            // Declared outside the try so the catch can include the path in its message. It stays
            // null if Path.Combine throws, for example when RootStoragePath is null.
            string folder = null;
            try
            {
                folder = Path.Combine(directDetector.RootStoragePath, "PreparationPreview");
                // Clears the previous preview before each capture. Any failure here is swallowed,
                // so acquisition continues with whatever files remain.
                directoryHelper.DeleteDirectoryAndContents(folder);
            } catch
            {
                if(showNotificationWhenPreviewDeleteFails)
                {
                    this.statusUpdateService?.ReportNotification($"Can not remove previous preview, please do this manually on Gatan PC. Check {folder}.");
                    showNotificationWhenPreviewDeleteFails = false;
                }
            }
            // The returned parameters use the same folder name that was just cleared, the
            // detector's preview file prefix, MRC format, and no dose-fractionation output.
            return new ImageStorageParameters(
                "PreparationPreview",
                directDetector.FileNamePrefixForPreviewAcquisitions,
                ImageFileFormat.Mrc,
                DoseFractionationOutputFormat.None);
        }

        private ICameraDetector GetCameraDetector()
        {
            // The active camera is looked up by name from the current acquisition settings on each
            // call, so a camera change in the configuration is picked up at the next acquisition.
            string activeCameraName = microscopeConfigurationService.Current.Value.Acquisition.Camera.Name;
            ICameraSetting activeCameraSetting = microscopeService.GetCameraSetting(activeCameraName);

            // A null Detector makes InitializeDirectDetectionPreview return null, and the capture
            // then proceeds without storage parameters.
            return activeCameraSetting.Detector;
        }
    }
}
