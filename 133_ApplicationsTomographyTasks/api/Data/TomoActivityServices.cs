// Added: the services that the program hands to every activity builder, set from its container.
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
    /// Every member except AcquireImageWithDefocusHelper is a plain auto-property with no checks,
    /// so each service reads as null until whoever builds this object sets it, and it can be
    /// replaced afterwards.
    /// </summary>
    public class TomoActivityServices : ITomoActivityServices
    {
        public IStatusUpdateService StatusUpdateService { get; set; }
        public IPresetModeManager PresetManager { get; set; }
        public IMicroscopeService MicroscopeService { get; set; }
        public ILowDoseServer LowDoseServer { get; set; }
        public IDirectoryHelper DirectoryHelper { get; set; }
        public IConfigHelper ConfigHelper { get; set; }
        /// <summary>
        /// AcquireImageWithDefocusHelper reads this on each of its gets, so it has to be set before
        /// that helper is asked for; setting it later affects only helpers built after that.
        /// </summary>
        public IHealthMonitorTomographyEvents HealthMonitorTomographyEvents { get; set; }
        public IBatchPositionService BatchPositionService { get; set; }
        public IOptimizedPositionCalibration OptimizedPositionCalibration { get; set; }
        public IAcquireImageTaskFactory AcquireImageTaskFactory { get; set; }
        public IMicroscopeSettingsCopyService MicroscopeSettingsCopyService { get; set; }
        public IInstrumentSettings InstrumentSettings { get; set; }
        public IHolderCalibrationNameHelper HolderCalibrationNameHelper { get; set; }
        public IDMPService DMPService { get; set; }
        public ICalibrationService CalibrationService { get; set; }
        public IBranchDataHelper BranchDataHelper { get; set; }
        public IAlignmentTransformationApplier AlignmentTransformationApplier { get; set; }
        public IAcquireTestImageService AcquireTestImageService { get; set; }
        public IVeloxEdsService VeloxEdsService { get; set; }
        public ITomoTaskScheduler TomoTaskScheduler { get; set; }
        public ITiltSeriesPostProcessor TiltSeriesPostProcessor { get; set; }
        public IThumbnailPathHelper ThumbnailPathHelper { get; set; }
        public IMicroscopeImagingContextProxy ImagingContextProxy { get; set; }
        public IImageOffloader ImageOffloader { get; set; }
        public IFocusScaleHelper FocusScaleHelper { get; set; }
        public IExecutionStatus ExecutionStatus { get; set; }
        public ITomoAcquisitionEmailHelper AcquisitionEmailHelper { get; set; }
        /// <summary>
        /// Builds a new AcquireImageWithDefocusHelper on every read and hands it whatever
        /// HealthMonitorTomographyEvents holds at that moment, null included; two reads therefore
        /// give two separate objects, so a caller that needs one helper across several steps should
        /// keep the reference it got instead of reading the property again.
        /// </summary>
        public IAcquireImageWithDefocusHelper AcquireImageWithDefocusHelper => new AcquireImageWithDefocusHelper(HealthMonitorTomographyEvents);
        /// <summary>
        /// Named with the full Applications.Tomography.Tasks.AcquireImage namespace, which this
        /// file's using directives do not import; unlike the helper above, these two properties are
        /// settable and stay null until set.
        /// </summary>
        public Applications.Tomography.Tasks.AcquireImage.ITiltAxisMetadataCalculator TiltAxisMetadataCalculator { get; set; }
        public Applications.Tomography.Tasks.AcquireImage.IDynamicFocusFactory DynamicFocusFactory { get; set; }
    }
}
