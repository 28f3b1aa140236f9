// Added: the base of the tracking builders, written from RefineBatchTrackingUsingImageShiftActivityBuilder: all the
// tracking logic is the base's, a builder names only the way the shift is made.
using Applications.Tomography.BusinessLogic.ShiftSetter;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.AutoTracking
{
    public abstract class TrackingUsingShiftSetterActivityBuilderBase : ActivityBuilderBase
    {
        protected abstract ShiftSetterType ShiftSetterType { get; }

        public override ITask BuildTask()
        {
            return new AcquireImageTask();
        }

        public override ITask BuildActivity(ITask task)
        {
            var shiftSetter = new ShiftSetterFactory(TomoActivityServices.LowDoseServer).Create(ShiftSetterType);
            return new TrackingUsingShiftSetterActivity(TomoActivityData, task as IAcquireImageTask, shiftSetter, TomoActivityServices.StatusUpdateService);
        }
    }
}
