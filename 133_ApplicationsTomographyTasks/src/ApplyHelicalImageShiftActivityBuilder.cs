/*
 * Builds the helical image shift activity, which needs no inner task, so BuildTask returns null.
 * The activity gets the low dose, microscope, calibration and preset services; ImageIndex and
 * HelicalSweepTiltAngleOffset are not set here.
 */
using Applications.Tomography.Tasks.Data;

using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    public class ApplyHelicalImageShiftActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return null;
        }

        public override ITask BuildActivity(ITask task)
        {
            return new ApplyHelicalImageShiftActivity(
                TomoActivityData,
                TomoActivityServices.LowDoseServer,
                TomoActivityServices.MicroscopeService,
                TomoActivityServices.CalibrationService,
                TomoActivityServices.PresetManager);
        }
    }
}
