// Added: the phase plate compliance check of a batch, written from its builder's caller (131's
// BatchPreparationRecipeBuilder): with the phase plate available, the batch runs with the plate inserted (the phase
// plate start-up check that follows requires it), so every position of the batch must have been defined with the
// phase plate (the batch positions list's UsePhasePlate). Like the batch's dose-symmetric angles check, it reports
// the first position that does not comply and stops the batch.
using System;
using System.Collections.Generic;
using Applications.Tomography.BusinessLogic.BatchPositions;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.PhasePlate
{
    public class PhasePlateBatchComplianceCheckActivity : ITask
    {
        private readonly IBatchParameters _batchParameters;
        private readonly ISessionParameters _sessionParameters;
        private readonly IStatusUpdateService _statusUpdateService;

        public PhasePlateBatchComplianceCheckActivity(IBatchParameters batchParameters, ISessionParameters sessionParameters,
            IStatusUpdateService statusUpdateService)
        {
            _batchParameters = batchParameters ?? throw new ArgumentNullException(nameof(batchParameters));
            _sessionParameters = sessionParameters ?? throw new ArgumentNullException(nameof(sessionParameters));
            _statusUpdateService = statusUpdateService ?? throw new ArgumentNullException(nameof(statusUpdateService));
        }

        public void Execute()
        {
            IReadOnlyList<IBatchPosition> batchPositionsList = _batchParameters.BatchPositionsList;
            // Outside batch mode, or with no position list, nothing is checked.
            if (!_sessionParameters.BatchMode || batchPositionsList == null)
            {
                return;
            }

            foreach (IBatchPosition position in batchPositionsList)
            {
                if (!position.UsePhasePlate)
                {
                    _statusUpdateService.ReportError(string.Format(Resources.PhasePlateBatchComplianceCheck_PositionWithoutPhasePlate, position.Name));
                    throw new TaskStoppedException();
                }
            }
        }
    }
}
