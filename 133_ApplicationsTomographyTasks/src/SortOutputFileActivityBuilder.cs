/*
 * Builds the sort task from the shared tilt-series post-processor and directory helper. It also
 * builds the activity that schedules that task using the shared activity data and status service.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    public class SortOutputFileActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return new SortOutputFileTask(TomoActivityServices.TiltSeriesPostProcessor, TomoActivityServices.DirectoryHelper);
        }

        public override ITask BuildActivity(ITask task)
        {
            return new SortOutputFileActivity(TomoActivityData, TomoActivityServices.StatusUpdateService, task as ISortOutputFileTask);
        }
    }
}
