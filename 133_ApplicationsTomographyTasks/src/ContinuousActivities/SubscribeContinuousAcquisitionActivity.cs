/*
 * Ties continuous camera acquisition to a continuous tilt without running as a normal task.
 * Schedule configures the camera from the Proc preset, starts continuous imaging at once and
 * subscribes to the tilt producer's events. Frames are handled only between TiltingStarted and
 * TiltingStopped: each is cloned, recoded and tagged with the stage position averaged since the
 * previous frame, then passed through the scheduler to LastTiltData slot 0 and to ImageAcquired
 * subscribers such as the saving activity. TiltingStopped removes every handler, stops imaging and
 * schedules the AcquisitionStopped notification.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.Sequencer.Core;
using Applications.SciencesAppsShared.Types.Extensions;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Applications.Tomography.BusinessLogic;
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Tasks.TaskScheduling;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;
using RawImage = Rendario.Imaging.RawImage;
using Task = System.Threading.Tasks.Task;

namespace Applications.Tomography.Tasks.ContinuousActivities
{
    public class SubscribeContinuousAcquisitionActivity :
        ICustomScheduleTask,
        IContinuousAcquisitionEventProducer
    {
        private readonly ITomoActivityData _activityData;
        private readonly IMicroscopeService _microscopeService;
        private readonly IMicroscopeConfigRepository _microscopeSettings;
        private readonly IPresetModeManager _presetModeManager;
        private readonly ITaskExecutionService _taskExecutionService;
        private readonly IStatusUpdateService _statusUpdateService;
        private readonly IAcquisition _ompAcquisition;
        /// <summary>
        /// Stopwatch timestamp of the previous frame, shared by all frames of this instance. It
        /// starts at 0, so the first frame's averaging window begins at timestamp 0.
        /// </summary>
        private long _lastUpdateTimeTicks;

        public SubscribeContinuousAcquisitionActivity(ITomoActivityData activityData,
                                                      IMicroscopeConfigRepository microscopeSettings,
                                                      IMicroscopeService microscopeService,
                                                      IPresetModeManager presetModeManager,
                                                      ITaskExecutionService taskExecutionService,
                                                      IStatusUpdateService statusUpdateService)
        {
            _activityData = activityData;
            _microscopeService = microscopeService;
            _microscopeSettings = microscopeSettings;
            _presetModeManager = presetModeManager;
            _taskExecutionService = taskExecutionService;
            _statusUpdateService = statusUpdateService;
            _ompAcquisition = OmpFactory.Instrument.Acquisition;
        }

        public event EventHandler AcquisitionStarted;

        public event EventHandler AcquisitionStopped;

        public event EventHandler<CommunicateImageEventArgs> ImageAcquired;

        /// <summary>
        /// Must be set before Schedule; its spline supplies stage positions and its events start
        /// and stop frame handling.
        /// </summary>
        public IContinuousTiltEventProducer TiltEventProducer { get; set; }

        public void Execute()
        {
            // Work happens only through Schedule and the event handlers it registers.
            throw new NotSupportedException("ICustomScheduleTask should not call Execute directly.");
        }

        public void Schedule(ITomoTaskScheduler scheduler, IActivityBuilderController builderController)
        {
            if (TiltEventProducer == null)
            {
                throw new ArgumentNullException(nameof(TiltEventProducer));
            }

            // A single recoding service is captured and shared by every frame handler of this
            // schedule.
            var recodingService = new RecodingService(false, null);
            string presetName = _presetModeManager.GetPresetName(CommonPresetEnum.Proc);
            MicroscopeSettings presetSettings = _microscopeSettings.GetSettingsForPreset(presetName);
            ICameraSetting acquisitionSettings = _microscopeService.GetCameraSetting(presetSettings.Acquisition.Camera.Name);
            ApplyOmpCameraSettings(acquisitionSettings, presetSettings);
            RawImage liveImage = StartContinuousImaging(acquisitionSettings);
            if (liveImage == null)
            {
                throw new TaskFailedException("Could not start continuous acquisition");
            }

            void OnTiltingStarted(object sender, EventArgs e)
            {
                // Frame handling is attached only once tilting starts, so frames delivered after
                // imaging starts but before the tilt are not processed.
                liveImage.ImageUpdate += LiveImageOnImageUpdate;

                AcquisitionStarted?.Invoke(this, EventArgs.Empty);
            }

            void OnTiltingStopped(object sender, EventArgs e)
            {
                // Removing these handlers makes the subscription last for a single tilt; a later
                // tilt from the same producer is not seen.
                TiltEventProducer.TiltingStarted -= OnTiltingStarted;
                TiltEventProducer.TiltingStopped -= OnTiltingStopped;
                liveImage.ImageUpdate -= LiveImageOnImageUpdate;

                // Imaging stops before the notification is queued. AcquisitionStopped goes through
                // the scheduler with the same ContinuousAcquisition type as the frame-processing
                // items, rather than being raised directly inside this handler.
                StopContinuousImaging(acquisitionSettings);
                scheduler.ScheduleDecorated(builderController, "Notify stop acquisition", ParallelizationType.ContinuousAcquisition,
                        () =>
                        {
                            AcquisitionStopped?.Invoke(this, EventArgs.Empty);
                        });
                
            }

            TiltEventProducer.TiltingStarted += OnTiltingStarted;
            TiltEventProducer.TiltingStopped += OnTiltingStopped;

            void LiveImageOnImageUpdate(object sender, RawImage.ImageUpdateEventArgs e)
            {
                // The window runs from the previous frame's timestamp to now. The field is updated
                // before processing, so the next frame's window starts here.
                long currentTime = Stopwatch.GetTimestamp();
                long lastUpdateTime = _lastUpdateTimeTicks;
                _lastUpdateTimeTicks = currentTime;

                RawImage image = liveImage.Clone(RawImage.Access.Read);

                // We need to create a new task here to make sure the data in the image remains unchanged
                // in case a new continuous acquisition image arrives.
                Task<MicroscopeImage> processImageTask = Task.Run(() =>
                {
                    // For example, frames at timestamps 1000 and 1500 take the spline's average
                    // between 1000 and 1500 as this image's position.
                    StagePosition averageStagePosition = TiltEventProducer.StagePositionSpline.GetAverage(lastUpdateTime, currentTime);
                    _statusUpdateService.ReportStatus($"Acquired image at {averageStagePosition.A.ToDegrees():0.#}°.");
                    MicroscopeImage processedImage = new MicroscopeImage(recodingService.RecodeImage(image));
                    _taskExecutionService.FillMetaData(presetSettings.Acquisition, processedImage);
                    // Set after FillMetaData, so the image carries this averaged position whatever
                    // the fill wrote.
                    processedImage.MicroscopeData.Stage.Position = averageStagePosition;
                    return processedImage;
                });

                scheduler.ScheduleDecorated(builderController, "Process acquired image", ParallelizationType.ContinuousAcquisition,
                        () =>
                        {
                            // Blocks the scheduled item until background processing ends. If
                            // processing failed, Wait throws before the try and there is no image
                            // to dispose.
                            processImageTask.Wait();
                            try
                            {
                                // Slot 0 of LastTiltData holds the latest frame; the saving
                                // activity reads its file name from the same slot inside its
                                // ImageAcquired handler.
                                _activityData.LastTiltData.SetImageData(0, processImageTask.Result);
                                ImageAcquired?.Invoke(this, new CommunicateImageEventArgs(processImageTask.Result, string.Empty));
                            } finally
                            {
                                // Dispose is called right after the synchronous ImageAcquired
                                // handlers return. A subscriber that keeps the image, as the
                                // saving activity does, adds itself as owner inside its handler.
                                processImageTask.Result.Dispose();
                            }

                        });
            }
        }

        private RawImage StartContinuousImaging(ICameraSetting ompCameraSettings)
        {
            // Both starting and stopping fail with TaskFailedException when the detector lacks
            // continuous acquisition support.
            if (!ompCameraSettings.Detector.SupportsContinuousAcquisition)
            {
                throw new TaskFailedException("Camera does not support Continuous Acquisition.");
            }

            IContinuousAcquisition ompDetectorContinuousAcquisition = ompCameraSettings.Detector.ContinuousAcquisition;
            // Returns the live image whose ImageUpdate events drive frame handling; Schedule
            // treats a null result as failure to start.
            return _ompAcquisition.ActivateCcdAcquisition(ompDetectorContinuousAcquisition, ompCameraSettings.AcqParams, 1);
        }

        private void StopContinuousImaging(ICameraSetting ompCameraSettings)
        {
            if (!ompCameraSettings.Detector.SupportsContinuousAcquisition)
            {
                throw new TaskFailedException("Camera does not support Continuous Acquisition.");
            }

            IContinuousAcquisition ompDetectorContinuousAcquisition = ompCameraSettings.Detector.ContinuousAcquisition;
            _ompAcquisition.DeactivateCcdAcquisition(ompDetectorContinuousAcquisition);
        }

        private static void ApplyOmpCameraSettings(ICameraSetting ompCameraSettings, MicroscopeSettings settings)
        {
            // Generic settings are applied first, and the Ceta branch adds to them for cameras
            // whose parameters implement ICetaAcqParams.
            ApplyDefaultValues(ompCameraSettings, settings);

            if (ompCameraSettings.AcqParams is ICetaAcqParams)
            {
                ApplyDefaultValuesForCeta(ompCameraSettings, settings);
            }
        }

        private static void ApplyDefaultValues(ICameraSetting ompCameraSettings, MicroscopeSettings settings)
        {
            Rendario.SharedObjects.Camera camera = settings.Acquisition.Camera;
            // Exposure time, binning and readout area come from the preset's camera, while the
            // exposure mode is always set to sequential CDS.
            ompCameraSettings.AcqParams.Exposure.ExposureTime = camera.ExposureTime;
            ompCameraSettings.AcqParams.Exposure.ExposureMode = Rendario.Applications.Common.Omp.Interface.ExposureMode.EXPOSURE_SequentialCds;
            ompCameraSettings.AcqParams.Readout.Binning = new Resolution(camera.Binning.X, camera.Binning.Y);
            ompCameraSettings.AcqParams.Readout.Area = camera.ReadoutArea;
        }

        private static void ApplyDefaultValuesForCeta(ICameraSetting ompCameraSettings, MicroscopeSettings settings)
        {
            Rendario.SharedObjects.Camera camera = settings.Acquisition.Camera;
            ICetaAcqParams cetaAcqParams = (ICetaAcqParams)ompCameraSettings.AcqParams;
            cetaAcqParams.RollingShutter = true;
            // CameraSpecificInput must be a Dictionary<string, object> holding an int under
            // "CetaFramesSummed" and a bool under "CetaNoiseReductionEnabled"; a missing key or a
            // value of another type throws.
            cetaAcqParams.FramesSummed = (int)((Dictionary<string, object>)camera.CameraSpecificInput)["CetaFramesSummed"];
            cetaAcqParams.NoiseReduction = (bool)((Dictionary<string, object>)camera.CameraSpecificInput)["CetaNoiseReductionEnabled"];
            cetaAcqParams.ReadoutMode = ReadoutMode.AREA;
        }
    }
}
