/*
 * Reports the column and autoloader refrigerant levels and then runs the dewar fill task, but only
 * on instruments that have both an autoloader and available temperature control.
 */
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
  public class CheckDewarsActivity : ITask
  {
    private static readonly ILogMessage _log = new LogMessage("Tomography.Tasks", typeof (CheckDewarsActivity));
    private readonly IStatusUpdateService _statusUpdateService;
    private readonly FillDewarsTask _fillDewarsTask;

    public CheckDewarsActivity(FillDewarsTask fillDewarsTask, IStatusUpdateService statusUpdateService)
    {
      this._fillDewarsTask = fillDewarsTask;
      this._statusUpdateService = statusUpdateService;
    }

    public void Execute()
    {
      // Without both, nothing is reported and the fill task is not run.
      if (!this.IsTemperatureControlAvailable())
        return;
      this._statusUpdateService.ReportStatus(Resources.CheckingDewars);
      double columnRefrigerantLevel = OmpFactory.Instrument.TemperatureControl.GetRefrigerantLevel(RefrigerantLevels.Column);
      double autoLoaderRefrigerantLevel = OmpFactory.Instrument.TemperatureControl.GetRefrigerantLevel(RefrigerantLevels.AutoLoader);
      // Levels are formatted with two decimals and at least one integer digit; for example, 85.5
      // becomes 85.50. The same text goes to the status and the developer log.
      string dewarLevels = string.Format("Current dewar levels: column = {0:##0.00}, ", columnRefrigerantLevel) + string.Format("loader =  {0:##0.00}", autoLoaderRefrigerantLevel);
      this._statusUpdateService.ReportStatus(dewarLevels);
      CheckDewarsActivity._log.Developer2.Information(dewarLevels);
      // The fill task runs after the levels are reported, so the status shows the levels before
      // any fill takes place.
      this._fillDewarsTask.Execute();
    }

    private bool IsTemperatureControlAvailable()
    {
      return OmpFactory.Instrument.Configuration.AutoloaderAvailable && OmpFactory.Instrument.TemperatureControl.IsAvailable;
    }
  }
}
