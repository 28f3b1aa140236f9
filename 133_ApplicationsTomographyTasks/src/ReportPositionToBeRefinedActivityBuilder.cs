/*
 * Builds the refine-position report activity from the shared activity data and services; there is
 * no separate task, so BuildTask returns null.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    /// Define a task builder for <see cref="ReportPositionToBeRefinedActivity"/>
    /// </summary>
    public class ReportPositionToBeRefinedActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return null;
        }
        public override ITask BuildActivity(ITask task)
        {
            return new ReportPositionToBeRefinedActivity(TomoActivityData, TomoActivityServices);
        }
    }
}
