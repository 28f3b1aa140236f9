/*
 * Builds a tracking reset for the single tracking area; the lambda reads it when the activity
 * runs, not when it is built.
 */
namespace Applications.Tomography.Tasks
{
    using Rendario.Applications.Common.Tasks;

    public class ResetTrackingBeforeReferenceImageActivityBuilder : ActivityBuilderBase
    {

        public override ITask BuildTask()
        {
            // ResetTrackingReferenceImageActivity does not have any corresponding task
            return null;
        }

        public override ITask BuildActivity(ITask task)
        {
            return new ResetTrackingReferenceImageActivity(() => TomoActivityData.PositionData.TrackingArea);
        }
    }
}
