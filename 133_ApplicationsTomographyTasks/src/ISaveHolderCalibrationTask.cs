/*
 * Task contract holding a holder calibration and the file name and directory it is saved under.
 */
using Rendario.Applications.Common.Tasks;
using Applications.Tomography.Datamodel.HolderCalibration;

namespace Applications.Tomography.Tasks
{
    public interface ISaveHolderCalibrationTask : ITask
    {
        IHolderCalibration HolderCalibration { get; set; }

        string FileName { get; set; }

        string FileDirectory { get; set; }
    }
}
