/*
 * Builds reference correction tasks: each public method picks a move coordinate system and a flag,
 * and the private Create passes them, with the six services held since construction, to a new
 * ReferenceCorrectionTask. Every call returns a fresh task, while all tasks from one factory share
 * the same service instances. Basic tasks accept only the raw stage system or the rotated, flipped
 * image-scan system. The stage-to-image-beam-shift variant always moves in the raw stage system
 * with the flag set.
 */
using System;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Applications.SciencesAppsShared.Types.Services;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.AutoFunctions.BusinessLogic.ReferenceCorrection
{
    /// <summary>
    /// Creates the reference correction measurements over the program's services, a new one for each run.
    /// </summary>
    public class ReferenceCorrectionTaskFactory : IReferenceCorrectionTaskFactory
    {
        /// <summary>
        /// These services are passed unchanged to every task that Create builds; the factory itself
        /// calls none of them.
        /// </summary>
        private readonly IMicroscopeConfigRepository _microscopeConfigRepository;
        private readonly IMicroscopeImagingContextProxy _imagingContextProxy;
        private readonly IReferenceCorrectionService _referenceCorrectionService;
        private readonly ITaskExecutionService _taskExecutionService;
        private readonly IAcquireImageTaskFactory _acquireImageTaskFactory;
        private readonly IStatusUpdateService _statusUpdateService;

        public ReferenceCorrectionTaskFactory(IMicroscopeConfigRepository microscopeConfigRepository, IMicroscopeImagingContextProxy imagingContextProxy,
            IReferenceCorrectionService referenceCorrectionService, ITaskExecutionService taskExecutionService, IAcquireImageTaskFactory acquireImageTaskFactory,
            IStatusUpdateService statusUpdateService)
        {
            _microscopeConfigRepository = microscopeConfigRepository;
            _imagingContextProxy = imagingContextProxy;
            _referenceCorrectionService = referenceCorrectionService;
            _taskExecutionService = taskExecutionService;
            _acquireImageTaskFactory = acquireImageTaskFactory;
            _statusUpdateService = statusUpdateService;
        }

        /// <summary>
        /// Checks the system before building anything, so any CoordinateSystem value other than the
        /// two allowed throws with that value attached and no task is made; basic tasks always pass
        /// false for the flag.
        /// </summary>
        public IReferenceCorrectionTask CreateBasicTasks(CoordinateSystem coordinateSystem)
        {
            if (coordinateSystem != CoordinateSystem.StageRaw && coordinateSystem != CoordinateSystem.ImageScanRotatedFlipped)
            {
                throw new ArgumentOutOfRangeException(nameof(coordinateSystem), coordinateSystem, "Moves are corrected for the stage or the image-beam shift.");
            }

            return Create(coordinateSystem, false);
        }

        /// <summary>
        /// The only path that passes true for backWithImageBeamShift, and it always moves in
        /// StageRaw.
        /// </summary>
        public IReferenceCorrectionTask CreateStageToImageBeamShiftTasks()
        {
            return Create(CoordinateSystem.StageRaw, true);
        }

        /// <summary>
        /// Shared builder for both public methods, so a change to the task's constructor arguments
        /// is needed only here.
        /// </summary>
        private IReferenceCorrectionTask Create(CoordinateSystem moveSystem, bool backWithImageBeamShift)
        {
            return new ReferenceCorrectionTask(moveSystem, backWithImageBeamShift, _microscopeConfigRepository, _imagingContextProxy, _referenceCorrectionService,
                _taskExecutionService, _acquireImageTaskFactory, _statusUpdateService);
        }
    }
}
