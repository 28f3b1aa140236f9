/*
 * Activity wrapper around the injected holder calibration conversion task. A null task is rejected
 * at construction with ArgumentNullException.
 */
using Rendario.Applications.Common.Tasks;
using System;
using System.ComponentModel;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    /// Custom task for the Convert Old Tomo 4 Holder Calibration.
    /// </summary>
    [Description("Convert old Tomo 4 holder calibration file")]
    public class ConvertOldTomoHolderCalibrationFileActivity : ITask
    {
        private readonly IConvertOldTomoHolderCalibrationFileTask _convertOldTomoHolderCalibrationFileTask;

        public ConvertOldTomoHolderCalibrationFileActivity(
            IConvertOldTomoHolderCalibrationFileTask task)
        {
            _convertOldTomoHolderCalibrationFileTask = task ??
                                                       throw new ArgumentNullException(nameof(task));
        }

        public void Execute()
        {
            // All reading, naming and saving happen inside the task.
            _convertOldTomoHolderCalibrationFileTask.Execute();
        }
    }
}
