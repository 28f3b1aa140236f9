/*
 * Builds the task chain that measures an atlas alignment transformation. The constructor keeps the
 * injected services and creates one objective aperture operator. CreateMeasurementTask wires a new
 * tile selection task and a measurement task, wrapped by a calculation task, into a
 * MeasureAtlasTransformationTask bound to the given atlas.
 */
using Applications.SciencesAppsShared.GridAtlas.Datamodel;
using Applications.SciencesAppsShared.Types.AtlasAlignment;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.SciencesAppsShared.Types.Services;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Alignment
{
    public class AtlasAlignmentTaskFactory : IAtlasAlignmentTaskFactory
    {
        /// <summary>
        /// None of these dependencies are null-checked; a null one fails only when a created task
        /// uses it.
        /// </summary>
        private ITaskExecutionService TaskExecutionService { get; }
        private IStatusUpdateService StatusUpdateService { get; }
        private ICalibrationService CalibrationService { get; }
        private IMicroscopeImagingContextProxy MicroscopeImagingContextProxy { get; }
        private IObjectiveApertureOperator ObjectiveApertureOperator { get; }
        private IAcquireImageTaskFactory AcquireImageTaskFactory { get; }
        private IAlignmentTransformationApplier AlignmentTransformationApplier { get; }
        private IConfigHelper ConfigHelper { get; }
        private IMicroscopeSettingsCopyService MicroscopeSettingsCopyService { get; }

        public AtlasAlignmentTaskFactory(ITaskExecutionService taskExecutionService, IStatusUpdateService statusUpdateService,
            ICalibrationService calibrationService, IMicroscopeImagingContextProxy microscopeImagingContextProxy,
            IObjectiveApertureOperatorFactory objectiveApertureOperatorFactory, IAcquireImageTaskFactory acquireImageTaskFactory,
            IAlignmentTransformationApplier alignmentTransformationApplier, IConfigHelper config, IMicroscopeSettingsCopyService microscopeSettingsCopyService)
        {
            TaskExecutionService = taskExecutionService;
            StatusUpdateService = statusUpdateService;
            CalibrationService = calibrationService;
            MicroscopeImagingContextProxy = microscopeImagingContextProxy;
            // Created once here, so every task this factory produces shares the same aperture
            // operator.
            ObjectiveApertureOperator = objectiveApertureOperatorFactory.Create();
            AcquireImageTaskFactory = acquireImageTaskFactory;
            AlignmentTransformationApplier = alignmentTransformationApplier;
            ConfigHelper = config;
            MicroscopeSettingsCopyService = microscopeSettingsCopyService;
        }

        /// <summary>
        /// Each call creates new task objects, so task state is never shared between calls; only
        /// the injected services and the aperture operator are shared.
        /// </summary>
        public IMeasureAtlasTransformationTask CreateMeasurementTask(IAtlas atlas)
        {
            var tileSelectionTask = new AtlasTileSelectionTask();
            var measureTransformationTask = new MeasureTransformationTask(ConfigHelper);
            // The calculation task wraps the measurement task, which reads its settings from the
            // config helper.
            var calculateTransformationTask = new CalculateImageTransformationTask(measureTransformationTask, CalibrationService, MicroscopeImagingContextProxy);

            // The atlas is assigned through the object initializer, after construction.
            return new MeasureAtlasTransformationTask(tileSelectionTask, TaskExecutionService, StatusUpdateService, calculateTransformationTask,
                ObjectiveApertureOperator, AcquireImageTaskFactory, AlignmentTransformationApplier, MicroscopeSettingsCopyService){Atlas = atlas};
        }
    }
}
