/*
 * Builds the image save activity for the current instrument mode, giving both TEM and STEM a new
 * SaveImageTask. The TEM activity also receives a writer, the image offloader, the scheduler and
 * the status service, while the STEM one gets only the directory helper.
 */
namespace Applications.Tomography.Tasks
{
    using Applications.Tomography.Tasks.Data;
    using Rendario.Applications.Common.Tasks;
    using Rendario.Applications.Common.Types;

    public class SaveImageActivityBuilder : InstrumentActivityBuilderBase
    {
        protected override ITask BuildTemTask()
        {
            return new SaveImageTask();
        }

        protected override ITask BuildTemActivity(ITask task)
        {
            return new SaveTemImageActivity(TomoActivityData, task as ISaveImageTask,
                new MicroscopeImageWriter(), TomoActivityServices.ImageOffloader, TomoActivityServices.DirectoryHelper,
                TomoActivityServices.TomoTaskScheduler, TomoActivityServices.StatusUpdateService);
        }
        
        protected override ITask BuildStemTask()
        {
            return new SaveImageTask();
        }

        protected override ITask BuildStemActivity(ITask task)
        {
            // No writer is passed here, so SaveStemImageActivity creates its own
            // MicroscopeImageWriter.
            return new SaveStemImageActivity(TomoActivityData, TomoActivityServices.DirectoryHelper, task as ISaveImageTask);
        }
    }
}
