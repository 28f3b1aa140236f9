/*
 * Builds the mdoc writing step as an activity only, with a new MdocWriter on each build.
 */
using Applications.Tomography.Datamodel.Serialization;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.Mdoc
{
    public class WriteMdocActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            // No task is built, and BuildActivity ignores its argument.
            return null;
        }

        public override ITask BuildActivity(ITask task)
        {
            return new WriteMdocActivity(TomoActivityData, TomoActivityServices, new MdocWriter(), TomoActivityServices.DirectoryHelper);
        }
    }
}
