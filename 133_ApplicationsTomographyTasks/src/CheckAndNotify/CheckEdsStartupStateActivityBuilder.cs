/*
 * Creates the EDS startup check with no underlying task from the builder's shared services and
 * data.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.CheckAndNotify
{
    public class CheckEdsStartupStateActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return null;
        }

        public override ITask BuildActivity(ITask task)
        {
            return new CheckEdsStartupStateActivity(TomoActivityServices, TomoActivityData);
        }
    }
}
