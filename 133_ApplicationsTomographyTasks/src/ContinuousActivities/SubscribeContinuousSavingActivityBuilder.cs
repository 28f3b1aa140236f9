/*
 * Supplies the continuous saving activity with a save task that writes through a
 * MicroscopeImageWriter, along with the shared activity data, directory helper and status service.
 */
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Tasks;
using Rendario.Applications.Common.Types;
using Rendario.SharedObjects;

namespace Applications.Tomography.Tasks.ContinuousActivities
{
    public class SubscribeContinuousSavingActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return new SaveImageTask
                   {
                       ImageWriter = new MicroscopeImageWriter()
                   };
        }

        public override ITask BuildActivity(ITask task)
        {
            // Expects the save task from BuildTask; the `as` cast passes null for a task that does
            // not implement ISaveImageTask.
            return new SubscribeContinuousSavingActivity(TomoActivityData, 
                                                         task as ISaveImageTask, 
                                                         TomoActivityServices.DirectoryHelper,
                                                         TomoActivityServices.StatusUpdateService);
        }
    }
}
