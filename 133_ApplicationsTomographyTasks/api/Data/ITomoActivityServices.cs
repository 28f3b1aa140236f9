// Added: the services that the activity builders hand to their activities, written from the builders.
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.Sequencer.Core;
using Applications.SciencesAppsShared.Types.AtlasAlignment;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.SciencesAppsShared.Types.Services;
using Applications.Tomography.BusinessLogic;
using Applications.Tomography.BusinessLogic.BatchPositions;
using Applications.Tomography.BusinessLogic.LowDoseBusinessLogic;
using Applications.Tomography.BusinessLogic.Persistence;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.Tomography.Datamodel.HolderCalibration;
using Applications.Tomography.HealthMonitoring.Events;
using Applications.Tomography.Tasks.TaskScheduling;
using Applications.Tomography.Tasks.Util;
using Applications.Tomography.BusinessLogic.OptimizedPosition;
using Applications.Tomography.Utilities;
using Applications.SciencesAppsShared.VeloxEdsControl;
using Applications.SciencesAppsShared.Tasks;
using Applications.Tomography.Tasks.CheckAndNotify;
using Applications.Tomography.Tasks.DMP;
using Applications.Tomography.BusinessLogic.EmailHelper;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.Data
{
    /// <summary>
    /// The services the activity builders read when they build an activity. They are get-only, so a
    /// builder hands its activity whatever the host put here. For example, the tracking builder
    /// takes LowDoseServer and StatusUpdateService from it.
    /// </summary>
    public interface ITomoActivityServices
    {
        /// <summary>
        /// TrackingUsingShiftSetterActivity reports the measured shift, in micrometres rounded to
        /// three places, through this service.
        /// </summary>
        IStatusUpdateService StatusUpdateService { get; }
        IPresetModeManager PresetManager { get; }
        IMicroscopeService MicroscopeService { get; }
        /// <summary>
        /// ShiftSetterFactory is built on this server, so the tracking shift is applied through it
        /// in whatever way the builder's ShiftSetterType selects.
        /// </summary>
        ILowDoseServer LowDoseServer { get; }
        IDirectoryHelper DirectoryHelper { get; }
        /// <summary>
        /// ConfigHelperExtensions read their appSettings through this helper. Missing flags count
        /// as off, and a missing or unparsable backlash move falls back to the caller's default.
        /// </summary>
        IConfigHelper ConfigHelper { get; }
        IHealthMonitorTomographyEvents HealthMonitorTomographyEvents { get; }
        /// <summary>
        /// Gives the image paths of a position in the batch folder. It also writes a position's
        /// status back to the batch positions list file and ignores positions that the file does
        /// not list.
        /// </summary>
        IBatchPositionService BatchPositionService { get; }
        IOptimizedPositionCalibration OptimizedPositionCalibration { get; }
        IAcquireImageTaskFactory AcquireImageTaskFactory { get; }
        IMicroscopeSettingsCopyService MicroscopeSettingsCopyService { get; }
        IInstrumentSettings InstrumentSettings { get; }
        IHolderCalibrationNameHelper HolderCalibrationNameHelper { get; }
        IDMPService DMPService { get; }
        ICalibrationService CalibrationService { get; }
        IBranchDataHelper BranchDataHelper { get; }
        IAlignmentTransformationApplier AlignmentTransformationApplier { get; }
        IAcquireTestImageService AcquireTestImageService { get; }
        IVeloxEdsService VeloxEdsService { get; }
        ITomoTaskScheduler TomoTaskScheduler { get; }
        ITiltSeriesPostProcessor TiltSeriesPostProcessor { get; }
        IThumbnailPathHelper ThumbnailPathHelper { get; }
        IMicroscopeImagingContextProxy ImagingContextProxy { get; }
        IImageOffloader ImageOffloader { get; }
        IFocusScaleHelper FocusScaleHelper { get; }
        IExecutionStatus ExecutionStatus { get; }
        ITomoAcquisitionEmailHelper AcquisitionEmailHelper { get; }
        IAcquireImageWithDefocusHelper AcquireImageWithDefocusHelper { get; }
        /// <summary>
        /// Passed to the acquire-image wrappers, which skip the metadata when it is null.
        /// GetTiltAxisAngleImodConvention reads the key through the dictionary indexer, so reading
        /// an image without the angle throws.
        /// </summary>
        Applications.Tomography.Tasks.AcquireImage.ITiltAxisMetadataCalculator TiltAxisMetadataCalculator { get; }
        /// <summary>
        /// The STEM wrapper turns dynamic focus on through this factory for the length of one scan
        /// only.
        /// </summary>
        Applications.Tomography.Tasks.AcquireImage.IDynamicFocusFactory DynamicFocusFactory { get; }
    }
}
