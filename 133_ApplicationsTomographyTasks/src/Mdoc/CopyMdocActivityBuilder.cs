/*
 * Builds the mdoc copy step: a new CopyMdocTask and an activity that receives it.
 */
using Applications.Tomography.Utilities;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.Mdoc
{
    public class CopyMdocActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return new CopyMdocTask();
        }

        public override ITask BuildActivity(ITask task)
        {
            // The `as` cast yields null if the task passed in is not an ICopyMdocTask.
            return new CopyMdocActivity(TomoActivityData, TomoActivityServices, task as ICopyMdocTask);
        }
    }
}
