// Stand-in for the FEG flashing task of the outside Rendario.Applications.Common.Tasks library: flashes the tip of the gun
// of the instrument that OmpFactory holds as the gun advises, at high temperature only where that is allowed (else at low
// temperature), and waits until the flashing has completed.
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Tasks
{
    public class FegFlashingTask : IFegFlashingTask
    {
        private readonly bool _isFlashingWithHighTempAllowed;
        private readonly IReportingService _reportingService;

        public FegFlashingTask(bool isFlashingWithHighTempAllowed, IReportingService reportingService)
        {
            _isFlashingWithHighTempAllowed = isFlashingWithHighTempAllowed;
            _reportingService = reportingService;
        }

        public void Execute()
        {
            var flashing = OmpFactory.Instrument.Column.Source.FieldEmissionSource.FegFlashing;
            var advised = flashing.AdvisedFlashing;
            if (advised == FegFlashingType.None)
            {
                _reportingService.ReportStatus("No flashing of the gun is advised.");
                return;
            }

            if (advised != FegFlashingType.LowTemp && _isFlashingWithHighTempAllowed)
            {
                _reportingService.ReportStatus("Flashing the gun at high temperature.");
                flashing.StartHighTemperatureFlashing();
            }
            else
            {
                _reportingService.ReportStatus("Flashing the gun at low temperature.");
                flashing.StartLowTemperatureFlashing();
            }

            flashing.WaitForFlashingCompleted();
        }
    }
}
