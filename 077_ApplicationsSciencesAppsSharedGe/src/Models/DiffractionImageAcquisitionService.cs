/*
 * Acquires one diffraction image in the background and reports it to the UI through events.
 * AcquireImageAsync takes the instrument lock on a thread-pool thread, raises Started, and asks
 * the task execution service for a CCD diffraction image using the optics, acquisition settings
 * and key of the current microscope settings. Errors are reported through the status service and
 * logged instead of thrown, and the lock is released on every path where it was granted. After the
 * await it raises Stopped, publishes a non-null image through ImageAcquired, and clears the
 * progress display.
 */
using System;
using Applications.SciencesAppsShared.General.UserInterface.Constants;
using Applications.SciencesAppsShared.General.UserInterface.Models;
using Applications.SciencesAppsShared.Types.Helpers;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models
{
    public class DiffractionImageAcquisitionService: IDiffractionPreviewImageAcquisitionService
    {
        /// <summary>
        /// Passed to the acquisition call as its low-dose shutter argument, fixed to false here.
        /// </summary>
        private const bool EnsureLowDoseShutters = false;

        public event EventHandler<ImageAcquiredEventArgs> ImageAcquired;

        public event EventHandler<ImageAcquisitionStatus> ImageAcquisitionStatusChanged;

        private static readonly LogMessage Log = new LogMessage(Properties.Resources.LogOriginator, typeof(DiffractionImageAcquisitionService));

        private readonly ITaskExecutionService taskExecutionServiceProxy;
        private readonly IStatusUpdateService statusUpdateService;
        private readonly IModuleConfigurationService<MicroscopeSettings> microscopeConfigurationService;
        private readonly IInstrumentLockService instrumentLockService;
        private readonly IAcquireTestImageService acquireTestImageService;
        private readonly IAutomateColumnValvesService automateColumnValvesService;
        private readonly IAcquireImageTaskFactory acquireImageTaskFactory;

        public DiffractionImageAcquisitionService(ITaskExecutionService taskExecutionServiceProxy, 
            IStatusUpdateService statusUpdateService, 
            IModuleConfigurationService<MicroscopeSettings> microscopeConfigurationService,
            IInstrumentLockService instrumentLockService, 
            IAcquireTestImageService acquireTestImageService,
            IAutomateColumnValvesService automateColumnValvesService,
            IAcquireImageTaskFactory acquireImageTaskFactory)
        {
            this.taskExecutionServiceProxy = taskExecutionServiceProxy;
            this.statusUpdateService = statusUpdateService;
            this.microscopeConfigurationService = microscopeConfigurationService;
            this.instrumentLockService = instrumentLockService;
            this.acquireTestImageService = acquireTestImageService;
            this.automateColumnValvesService = automateColumnValvesService;
            this.acquireImageTaskFactory = acquireImageTaskFactory;
        }

        public async System.Threading.Tasks.Task AcquireImageAsync()
        {
            var imageTask = System.Threading.Tasks.Task.Run(
                () =>
                {
                    // A null token means the lock was not granted; in that case no acquisition
                    // runs and the lambda returns null.
                    object lockToken = instrumentLockService.Lock("DiffractionImageAcquisitionService");
                    if (lockToken != null)
                    {
                        try
                        {
                            // Raised on the worker thread, so handlers of Started run off the
                            // caller's context.
                            ImageAcquisitionStatusChanged?.Invoke(this, ImageAcquisitionStatus.Started);

                            // Value supplies the optics and acquisition settings, and Key is
                            // passed as the third argument; the status service doubles as the
                            // progress reporter.
                            return this.taskExecutionServiceProxy.AcquireCcdImageDiffraction(
                                    this.microscopeConfigurationService.Current.Value.Optics,
                                    this.microscopeConfigurationService.Current.Value.Acquisition,
                                    this.microscopeConfigurationService.Current.Key,
                                    acquireImageTaskFactory,
                                    EnsureLowDoseShutters,
                                    acquireTestImageService: this.acquireTestImageService,
                                    progressReportingService: this.statusUpdateService,
                                    automateColumnValvesService: this.automateColumnValvesService);
                        }
                        catch (AcquisitionException e)
                        {
                            // The catch blocks go from specific to general. Acquisition failures
                            // report the formatted exception message, screen failures get a fixed
                            // message and anything else a generic one; each is logged, and the
                            // lambda then falls through to return null.
                            statusUpdateService?.ReportError(
                                $"Error when acquiring image!, {e.FormatMessage()}");
                            Log.Developer.Error(nameof(AcquireImageAsync), $"{e}");
                        }
                        catch (ScreenException e)
                        {
                            statusUpdateService?.ReportError(
                                $"Error when acquiring image, there is a problem with the fluscreen!");
                            Log.Developer.Error(nameof(AcquireImageAsync), $"{e}");
                        }
                        catch (Exception e)
                        {
                            statusUpdateService?.ReportError("Error when acquiring image!");
                            Log.Developer.Error(nameof(AcquireImageAsync), $"{e}");
                        }
                        finally
                        {
                            // Runs after success and failure alike, so the lock is released before
                            // the image is handed on.
                            instrumentLockService.Unlock(ref lockToken);
                        }
                    }

                    return null;
                });
            // Exceptions are caught inside the lambda, so the await yields either an image or
            // null.
            MicroscopeImage newImage = await imageTask;
            // Stopped is raised after every attempt, including when the lock was not granted and
            // Started was never raised.
            ImageAcquisitionStatusChanged?.Invoke(this, ImageAcquisitionStatus.Stopped);
            if (newImage != null)
            {
                OnImageAcquired(newImage);
                statusUpdateService?.ReportStatus("Ready!");
            }

            // Progress is cleared whether or not an image arrived; Ready! is reported only for a
            // non-null image.
            statusUpdateService?.ClearProgress();
        }

        private void OnImageAcquired(MicroscopeImage newImage)
        {
            ImageAcquired?.Invoke(this, new ImageAcquiredEventArgs() { MicroscopeImage = newImage });
        }
    }
}
