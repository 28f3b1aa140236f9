/*
 * Creates the tilt-angle check with no underlying task, from the tilt-scheme and session
 * parameters and the status update service.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.CheckAndNotify
{
    public class CheckPositionAnglesActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return null;
        }

        public override ITask BuildActivity(ITask task)
        {
            return new CheckPositionAnglesActivity(this.TomoActivityData.TiltSchemeParameters, 
                this.TomoActivityData.SessionParameters, 
                this.TomoActivityServices.StatusUpdateService);
        }
    }
}
