namespace Applications.EpuD.UserInterface.Models
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Applications.EpuD.Datamodel;
    using Rendario.Applications.Common.Omp.Interface;
    using Rendario.Applications.Common.Services;

    /// <summary>
    ///     The positions of a batch, numbered in the order they are added, each at the stage position it was added at.
    /// </summary>
    public class BatchSetupTask : IBatchSetupTask
    {
        private readonly List<IAcquisitionJob> _acquisitionJobs = new List<IAcquisitionJob>();
        private readonly ITaskExecutionService _taskExecutionService;
        private readonly IInstrumentLockService _instrumentLockService;

        public BatchSetupTask(ITaskExecutionService taskExecutionService, IInstrumentLockService instrumentLockService)
        {
            _taskExecutionService = taskExecutionService ?? throw new ArgumentNullException(nameof(taskExecutionService));
            _instrumentLockService = instrumentLockService ?? throw new ArgumentNullException(nameof(instrumentLockService));
            _instrumentLockService.LockStateChanged += (s, e) => InstrumentLockStateChanged?.Invoke(this, _instrumentLockService.IsLocked());
        }

        public IEnumerable<IAcquisitionJob> AcquisitionJobs => _acquisitionJobs;

        public event EventHandler<bool> InstrumentLockStateChanged;

        public void AddPosition(string name)
        {
            var id = _acquisitionJobs.Select(j => j.Id).DefaultIfEmpty().Max() + 1;
            _acquisitionJobs.Add(new AcquisitionJob
            {
                Id = id,
                Name = name,
                StagePosition = OmpFactory.Instrument.Column.Stage.Position,
            });
        }

        public void RemovePosition(IAcquisitionJob acquisitionJob)
        {
            _acquisitionJobs.Remove(acquisitionJob);
        }

        public Task VisitPositionAsync(IAcquisitionJob acquisitionJob)
        {
            return Task.Run(() => _taskExecutionService.MoveStage(acquisitionJob.StagePosition, StageAxisMask.X | StageAxisMask.Y | StageAxisMask.Z, 0,
                StageMovementOptions.XYAxis | StageMovementOptions.ZAxis));
        }
    }
}
