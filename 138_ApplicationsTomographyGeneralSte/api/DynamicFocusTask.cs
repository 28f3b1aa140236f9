// Added: the dynamic focus auto functions of the STEM tomography screen, written from the view model that starts them
// (its auto focus and auto eucentric commands, which stay disabled while the instrument is locked).
using System;
using System.Linq;
using System.Threading.Tasks;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.SharedObjects;

namespace Applications.Tomography.GeneralStem.UserInterfaceWpf.Model
{
    /// <summary>
    /// Auto focus steps the STEM focus, auto eucentric steps the stage height at the current
    /// focus; each acquires a STEM image at every step and keeps the value whose image is the
    /// sharpest (largest pixel variance). A run locks the instrument until it ends.
    /// </summary>
    public sealed class DynamicFocusTask : IDynamicFocusTask
    {
        private const int StepsEachSide = 2;
        private const double FocusStep = 1e-6;
        private const double HeightStep = 2e-6;

        private readonly IMicroscopeService _microscopeService;
        private readonly ITaskExecutionService _taskExecutionService;
        private readonly IInstrumentLockService _lockService;
        private readonly IStatusUpdateService _statusUpdateService;

        public DynamicFocusTask(IMicroscopeService microscopeService, ITaskExecutionService taskExecutionService,
            IInstrumentLockService lockService, IStatusUpdateService statusUpdateService)
        {
            _microscopeService = microscopeService ?? throw new ArgumentNullException(nameof(microscopeService));
            _taskExecutionService = taskExecutionService ?? throw new ArgumentNullException(nameof(taskExecutionService));
            _lockService = lockService ?? throw new ArgumentNullException(nameof(lockService));
            _statusUpdateService = statusUpdateService ?? throw new ArgumentNullException(nameof(statusUpdateService));
        }

        private static IProjection Projection => OmpFactory.Instrument.Column.Optics.Projection;

        public void StartAutoFocus()
        {
            Start("Auto focus", () => Projection.StemFocus, focus => Projection.StemFocus = focus, FocusStep);
        }

        public void StartAutoEucentric()
        {
            Start("Auto eucentric", () => OmpFactory.Instrument.Column.Stage.Position.Z, MoveStageToHeight, HeightStep);
        }

        private void MoveStageToHeight(double z)
        {
            var position = OmpFactory.Instrument.Column.Stage.Position;
            position.Z = z;
            _taskExecutionService.MoveStage(position, StageAxisMask.Z, 0, StageMovementOptions.None);
        }

        private void Start(string name, Func<double> read, Action<double> write, double step)
        {
            var token = _lockService.Lock(name);
            if (token == null)
            {
                return;
            }

            Task.Run(() =>
            {
                try
                {
                    var start = read();
                    var best = Enumerable.Range(-StepsEachSide, 2 * StepsEachSide + 1)
                        .Select(i => start + i * step)
                        .Select(value => (value, sharpness: Sharpness(name, value, write)))
                        .OrderByDescending(x => x.sharpness)
                        .First().value;
                    write(best);
                    _statusUpdateService.ReportStatus($"{name} done.");
                }
                catch (Exception e)
                {
                    _statusUpdateService.ReportError($"{name} failed: {e.Message}");
                }
                finally
                {
                    _lockService.Unlock(ref token);
                }
            });
        }

        private double Sharpness(string name, double value, Action<double> write)
        {
            write(value);
            using (var image = _taskExecutionService.AcquireStemImage(new Acquisition(), _microscopeService.GetCurrentStemOptics(), name, null, _statusUpdateService))
            {
                var histogram = image.Statistics.Histogram;
                double count = histogram.Sum(x => (double)x);
                var mean = histogram.Select((n, v) => n * (double)v).Sum() / count;
                return histogram.Select((n, v) => n * (v - mean) * (v - mean)).Sum() / count;
            }
        }
    }
}
