/*
 * Builds the image shift restore activity from the shared tomography data and services; BuildTask
 * returns null, so BuildActivity ignores its task argument.
 */
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    public class RestoreExposureImageShiftActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return null;
        }

        public override ITask BuildActivity(ITask task)
        {
            return new RestoreExposureImageShiftActivity(TomoActivityData, TomoActivityServices);
        }
    }
}
