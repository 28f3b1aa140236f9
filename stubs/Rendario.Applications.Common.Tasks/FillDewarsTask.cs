// Stand-in for FillDewarsTask of the outside Rendario.Applications.Common.Tasks library: fills the dewars of the
// instrument that OmpFactory holds, where it can fill them, and waits until the filling has ended.
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Tasks
{
    public class FillDewarsTask : ITask
    {
        public IReportingService ReportingService { get; set; }

        public void Execute()
        {
            var fillDewars = OmpFactory.Instrument.TemperatureControl.FillDewars;
            if (!fillDewars.IsAvailable)
            {
                return;
            }

            ReportingService?.ReportStatus("Filling the dewars.");
            fillDewars.Run();
        }
    }
}
