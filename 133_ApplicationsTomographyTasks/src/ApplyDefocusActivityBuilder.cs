/*
 * Builds the defocus activity around a FindClosestAngleInDictionaryTask with double values,
 * matching the type of the defocus table. The activity also gets the low dose server from the
 * activity services, and the task is cast to the matching interface.
 */
using Applications.Tomography.BusinessLogic.LowDoseBusinessLogic;
using Applications.Tomography.Tasks.Data;

using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    public class ApplyDefocusActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return new FindClosestAngleInDictionaryTask<double>();
        }

        public override ITask BuildActivity(ITask task)
        {
            return new ApplyDefocusActivity(
                TomoActivityData,
                task as IFindClosestAngleInDictionaryTask<double>,
                TomoActivityServices.LowDoseServer);
        }
    }
}
