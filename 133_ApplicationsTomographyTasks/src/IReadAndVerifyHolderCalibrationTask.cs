/*
 * Task contract given holder predictions, tilt scheme parameters and holder calibration
 * parameters. It exposes holder calibration data through a property with no setter.
 */
using Applications.Tomography.Datamodel.HolderCalibration;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    public interface IReadAndVerifyHolderCalibrationTask : ITask
    {
        IHolderPredictions HolderPrediction { get; set; }
        ITiltSchemeParameters TiltSchemeParameters { get; set; }
        IHolderCalibrationData HolderCalibrationData { get; }
        IHolderCalibrationParameters HolderCalibrationParameters { get; set; }
    }
}
