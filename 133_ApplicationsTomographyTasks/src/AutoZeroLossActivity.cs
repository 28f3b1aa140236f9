/*
 * Runs the auto zero loss task supplied by its builder, with no preparation or follow-up; the
 * task's acquisition settings are fixed when the builder creates it.
 */
using System.ComponentModel;
using Rendario.Applications.AutoFunctions.BusinessLogic.Tasks;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
  [Description("Auto Zero Loss")]
  public class AutoZeroLossActivity : ITask
  {
    private readonly IAutoZeroLossTask _autoZeroLossTask;

    public AutoZeroLossActivity(IAutoZeroLossTask autoZeroLossTask)
    {
      this._autoZeroLossTask = autoZeroLossTask;
    }

    public void Execute()
    {
      this._autoZeroLossTask.Execute();
    }
  }
}
