/*
 * Runs an alpha backlash move for a tomography step. Before delegating, it copies the backlash
 * direction from the tilt scheme and its own stage relaxation time into the injected backlash
 * task. It then executes that task and turns a TaskFailedException into a status message instead
 * of a failure.
 */
using Applications.Tomography.Tasks.Data;

using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    [System.ComponentModel.Description("Apply Alpha Backlash")]
    public class ApplyAlphaBacklashActivity : ITask
    {
        #region Members

        private readonly ITomoActivityData _activityData;
        private readonly ITomoActivityServices _activityServices;
        private readonly IApplyAlphaBacklashTask _applyAlphaBacklashTask;

        #endregion

        #region Constructors

        public ApplyAlphaBacklashActivity(
        ITomoActivityData activityData,
            ITomoActivityServices activityServices,
            IApplyAlphaBacklashTask applyAlphaBacklashTask)
        {
            _activityData = activityData;
            _activityServices = activityServices;
            _applyAlphaBacklashTask = applyAlphaBacklashTask;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Set by the caller before Execute and passed unchanged to the task, which applies it only
        /// to the move back to the start angle; it stays 0 if never set.
        /// </summary>
        public double StageRelaxationTime { get; set; }

        #endregion

        #region Methods

        public virtual void Execute()
        {
            PrepareTask();

            // a failing backlash move is reported and ignored
            try
            {
                _applyAlphaBacklashTask.Execute();
            }
            catch (TaskFailedException)
            {
                // Only TaskFailedException is caught; any other exception from the task still
                // propagates out of Execute.
                _activityServices.StatusUpdateService.ReportStatus(Resources.ApplyBacklashActivityIgnoreErrorMessage);
            }
        }

        private void PrepareTask()
        {
            _applyAlphaBacklashTask.BacklashADirection = _activityData.TiltSchemeParameters.BackLashADirection;
            _applyAlphaBacklashTask.StageRelaxationTime = StageRelaxationTime;
        }
        #endregion

    }
}
