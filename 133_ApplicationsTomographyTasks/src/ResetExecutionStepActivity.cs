/*
 * Rewinds the tilt scheme's current execution step to its first tilt series step.
 */
namespace Applications.Tomography.Tasks
{
    using Rendario.Applications.Common.Tasks;
    using Rendario.Applications.Common.Logging;
    using Applications.Tomography.Datamodel;
    using Applications.Tomography.Tasks.Data;

    public class ResetExecutionStepActivity : ITask
    {
        private readonly ITiltSchemeParameters _tiltSchemeParameters;

        public ResetExecutionStepActivity(ITiltSchemeParameters tiltSchemeParameters)
        {
            _tiltSchemeParameters = tiltSchemeParameters;
        }

        public void Execute()
        {
            // The parameters object is shared, so later activities that read CurrentExecutionStep
            // see the rewound value.
            _tiltSchemeParameters.CurrentExecutionStep = _tiltSchemeParameters.FirstTiltSeriesStep;
        }
    }
}
