using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Tasks;
using Rendario.Applications.Common.Types;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    ///     A task <see cref="Rendario.Applications.Common.Tasks.ITask"/> to update the current execution step
    /// </summary>
    public class UpdateExecutionStepActivity : ITask
    {
        private readonly ITiltSchemeParameters _tiltSchemeParameters;

        /// <summary>
        ///     Constructor
        /// </summary>
        /// <param name="tiltSchemeParameters">Tilt scheme parameters</param>
        public UpdateExecutionStepActivity(ITiltSchemeParameters tiltSchemeParameters)
        {
            _tiltSchemeParameters = tiltSchemeParameters;
        }

        /// <summary>
        ///     Methods to execute the logic of the task
        /// </summary>
        public void Execute()
        {
            // On the last tilt step of the current branch the step moves to the next branch,
            // otherwise to the next tilt step within the same branch.
            _tiltSchemeParameters.CurrentExecutionStep = ShouldSwitchBranch()
                ? _tiltSchemeParameters.CurrentExecutionStep.NextBranch()
                : _tiltSchemeParameters.CurrentExecutionStep.NextTiltStep();

            // The stage alpha angle read after the step update becomes the reference angle for
            // holder prediction on the following step.
            _tiltSchemeParameters.CurrentHolderPredictionAngleInRadians = OmpFactory.Instrument.Column.Stage.Position.A;
        }

        private bool ShouldSwitchBranch()
        {
            // True only when TiltStep equals the last index of the current branch's angle list,
            // for example step 4 of a branch with 5 angles.
            return _tiltSchemeParameters.CurrentExecutionStep.TiltStep == _tiltSchemeParameters.TiltSchemeAngles[_tiltSchemeParameters.CurrentExecutionStep.Branch].Count - 1;
        }
    }
}
