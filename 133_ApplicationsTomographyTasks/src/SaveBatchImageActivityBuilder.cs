/*
 * Builds a batch image save activity around a new SaveImageTask, giving it a fresh
 * MicroscopeImageWriter and the batch position service; the activity rejects a null task in its
 * constructor.
 */
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Tasks;
using Rendario.Applications.Common.Types;

namespace Applications.Tomography.Tasks
{
    public class SaveBatchImageActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return new SaveImageTask();
        }

        public override ITask BuildActivity(ITask task)
        {
            return new SaveBatchImageActivity(task as ISaveImageTask, new MicroscopeImageWriter(), TomoActivityServices.BatchPositionService);
        }
    }
}
