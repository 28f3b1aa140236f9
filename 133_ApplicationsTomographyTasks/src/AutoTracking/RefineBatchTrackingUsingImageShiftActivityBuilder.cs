/*
 * Tracking-refinement builder that selects the image-shift setter and inherits all other building
 * from its base.
 */
using Applications.Tomography.BusinessLogic.ShiftSetter;

namespace Applications.Tomography.Tasks.AutoTracking
{
    public class RefineBatchTrackingUsingImageShiftActivityBuilder : TrackingUsingShiftSetterActivityBuilderBase
    {
        protected override ShiftSetterType ShiftSetterType => ShiftSetterType.ImageShift;
    }
}
