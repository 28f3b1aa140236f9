/*
 * Factory contract returning a shift calculator for a given holder calibration.
 */
using Applications.Tomography.Datamodel.HolderCalibration;
using Applications.Tomography.Tasks.Util;

namespace Applications.Tomography.Tasks
{
    public interface IShiftCalculatorFactory
    {
        IShiftCalculator GetShiftCalculator(IHolderCalibration holderCalibration);
    }
}
