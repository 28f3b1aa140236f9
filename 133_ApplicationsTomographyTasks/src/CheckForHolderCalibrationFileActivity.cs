/*
 * Checks for a holder calibration file that matches the current tilt scheme. Execute copies the
 * file name and directory from the holder calibration parameters into the task, along with the
 * tilt scheme type, start angle and dose symmetric groups. It then reports the scheme type and
 * runs the task.
 */
using System.ComponentModel;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
  [Description("Check For Holder Calibration File")]
  public class CheckForHolderCalibrationFileActivity : ITask
  {
    private readonly ITomoActivityData _tomoActivityData;
    private readonly ICheckForHolderCalibrationFileTask _checkForHolderCalibrationFileTask;
    private readonly IStatusUpdateService _statusUpdateService;

    public CheckForHolderCalibrationFileActivity(
      ITomoActivityData tomoActivityData,
      IStatusUpdateService statusUpdateService,
      ICheckForHolderCalibrationFileTask checkForHolderCalibrationFileTask)
    {
      this._tomoActivityData = tomoActivityData;
      this._statusUpdateService = statusUpdateService;
      this._checkForHolderCalibrationFileTask = checkForHolderCalibrationFileTask;
    }

    public void Execute()
    {
      PrepareTask();
      this._checkForHolderCalibrationFileTask.Execute();
    }

    /// <summary>
    /// The values are copied on every Execute, so changes to the activity data between runs reach
    /// the task.
    /// </summary>
    private void PrepareTask()
    {
      _checkForHolderCalibrationFileTask.HolderCalibrationFileName = _tomoActivityData.HolderCalibrationParameters.FileName;
      _checkForHolderCalibrationFileTask.HolderCalibrationFileDirectory = _tomoActivityData.HolderCalibrationParameters.FileDirectory;
      _checkForHolderCalibrationFileTask.CurrentTiltSchemeType = _tomoActivityData.TiltSchemeParameters.TiltSchemeType;
      _checkForHolderCalibrationFileTask.CurrentStartAngleInRadians = _tomoActivityData.TiltSchemeParameters.StartAngleInRadians;
      _checkForHolderCalibrationFileTask.CurrentDoseSymmetricGroups = _tomoActivityData.TiltSchemeParameters.DoseSymmetricGroups;
      // The message reads the scheme type back from the task, so it shows the value just set.
      _statusUpdateService.ReportMessage($"Current holder calibration type is {_checkForHolderCalibrationFileTask.CurrentTiltSchemeType}.");
    }
  }
}
