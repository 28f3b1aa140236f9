/*
 * Runs the auto zero loss start-up check, first telling the task whether auto zero loss is in use,
 * which depends on the microscope's EFTEM state and the series' correction parameters.
 */
using System.ComponentModel;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
  [Description("Auto-ZLP start-up check")]
  public class AutoZeroLossStartUpCheckActivity : ITask
  {
    private readonly IAutoZeroLossStartUpCheckTask _autoZeroLossStartUpCheckTask;
    private readonly IMicroscopeService _microscopeService;
    private readonly ITomoActivityData _activityData;
    
    public AutoZeroLossStartUpCheckActivity(
      IAutoZeroLossStartUpCheckTask autoZeroLossStartUpCheckTask,
      IMicroscopeService microscopeService,
      ITomoActivityData activityData)
    {
      this._autoZeroLossStartUpCheckTask = autoZeroLossStartUpCheckTask;
      this._microscopeService = microscopeService;
      this._activityData = activityData;
    }

    public void Execute()
    {
      this.PrepareTask();
      this._autoZeroLossStartUpCheckTask.Execute();
    }

    private void PrepareTask()
    {
      // Active only when EFTEM is on and the correction parameters ask for AutoZeroLossAdjust;
      // otherwise the task returns without checking anything.
      this._autoZeroLossStartUpCheckTask.IsAutoZeroLossActive = this._microscopeService.IsEftemOn() && this._activityData.CorrectionParameters.AutoZeroLossAdjust;
    }
  }
}
