/*
 * Builds the helical parameter report activity; it has no separate task, so BuildTask returns
 * null.
 */
namespace Applications.Tomography.Tasks
{
    using Rendario.Applications.Common.Tasks;

    public class ReportHelicalTomoParametersActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return null;
        }

        public override ITask BuildActivity(ITask task)
        {
            return new ReportHelicalTomoParametersActivity(TomoActivityData);
        }
    }
}
