/*
 * Builds the execution-step reset activity, which has no task of its own.
 */
namespace Applications.Tomography.Tasks
{
    using Rendario.Applications.Common.Tasks;
    using Rendario.Applications.Common.Services;
    using Rendario.Applications.Common.Logging;
    using Applications.Tomography.BusinessLogic;
    using Applications.Tomography.Datamodel;

    public class ResetExecutionStepActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return null;
        }

        public override ITask BuildActivity(ITask task)
        {
            // The tilt scheme parameters object is taken at build time, so a later replacement of
            // that property is not seen by this activity.
            return new ResetExecutionStepActivity(TomoActivityData.TiltSchemeParameters);
        }
    }
}
