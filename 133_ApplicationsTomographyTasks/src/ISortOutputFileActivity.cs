/*
 * Custom-scheduled activity contract that is only told whether the output file must be sorted.
 */
using Rendario.Applications.Common.Tasks;
using Applications.Tomography.Tasks.TaskScheduling;

namespace Applications.Tomography.Tasks
{
    public interface ISortOutputFileActivity : ICustomScheduleTask, ITask
    {
        bool IsSortRequired { set; }
    }
}
