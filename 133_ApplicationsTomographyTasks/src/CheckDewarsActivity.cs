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
      // Skipped without a message unless both an autoloader and temperature control are present.
      if (!this.IsTemperatureControlAvailable())
        return;
      this._statusUpdateService.ReportStatus(Resources.CheckingDewars);
      // The levels are only reported and logged. Filling is decided by FillDewarsTask, not by
      // these values.
      double refrigerantLevel1 = OmpFactory.Instrument.TemperatureControl.GetRefrigerantLevel(RefrigerantLevels.Column);
      double refrigerantLevel2 = OmpFactory.Instrument.TemperatureControl.GetRefrigerantLevel(RefrigerantLevels.AutoLoader);
      string str = string.Format("Current dewar levels: column = {0:##0.00}, ", (object) refrigerantLevel1) + string.Format("loader =  {0:##0.00}", (object) refrigerantLevel2);
      this._statusUpdateService.ReportStatus(str);
      CheckDewarsActivity._log.Developer2.Information(str);
      this._fillDewarsTask.Execute();
    }

    private bool IsTemperatureControlAvailable()
    {
      return OmpFactory.Instrument.Configuration.AutoloaderAvailable && OmpFactory.Instrument.TemperatureControl.IsAvailable;
    }
  }
}
