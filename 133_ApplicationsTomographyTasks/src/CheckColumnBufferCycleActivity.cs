/*
 * Runs a column buffer cycle check when the instrument's vacuum supports it, and reports the check
 * through the status service before running it.
 */
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
  public class CheckColumnBufferCycleActivity : ITask
  {
    private readonly ColumnBufferCycleTask _columnBufferCycleTask;
    private readonly IStatusUpdateService _statusUpdateService;

    public CheckColumnBufferCycleActivity(
      ColumnBufferCycleTask columnBufferCycleTask,
      IStatusUpdateService statusUpdateService)
    {
      this._columnBufferCycleTask = columnBufferCycleTask;
      this._statusUpdateService = statusUpdateService;
    }

    public void Execute()
    {
      // The task flags are set even when the cycle is unsupported and nothing runs.
      this.PrepareTask();
      if (!OmpFactory.Instrument.Vacuum.IsColumnBufferCycleSupported)
        return;
      this._statusUpdateService.ReportStatus(Resources.CheckingColumnBuffer);
      this._columnBufferCycleTask.Execute();
    }

    private void PrepareTask()
    {
      // ForceRun is cleared and Synchronous is set on every Execute, so values left from an
      // earlier run do not carry over.
      this._columnBufferCycleTask.ForceRun = false;
      this._columnBufferCycleTask.Synchronous = true;
    }
  }
}
