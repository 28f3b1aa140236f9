/*
 * Creates the file-conflict task from the directory and thumbnail-path helpers, then wraps that
 * task in the scheduling activity.
 */
namespace Applications.Tomography.Tasks.CheckAndNotify
{
    public class CheckAndNotifyIfFileExistsActivityBuilder : ActivityBuilderBase
    {
        public override Rendario.Applications.Common.Tasks.ITask BuildTask()
        {
            return new CheckAndNotifyIfFileExistsTask(TomoActivityServices.DirectoryHelper, TomoActivityServices.ThumbnailPathHelper);
        }

        public override Rendario.Applications.Common.Tasks.ITask BuildActivity(Rendario.Applications.Common.Tasks.ITask task)
        {
            // The as-cast yields null for any task that is not an ICheckAndNotifyIfFileExistsTask,
            // so this expects the task made by BuildTask.
            return new CheckAndNotifyIfFileExistsActivity(TomoActivityData, task as ICheckAndNotifyIfFileExistsTask);
        }
    }
}
