/*
 * In batch mode, checks that each batch position's stage alpha tilt can start a dose-symmetric
 * scheme of the configured range without exceeding the stage limit. Execute picks the limit from
 * the specimen type: 80 degrees for slab, 90 otherwise, both held in radians. It reads the range
 * and then checks the positions in list order. The first failing position reports an error and
 * throws TaskStoppedException. Outside batch mode, or with a null position list, nothing is
 * checked.
 */
using Applications.SciencesAppsShared.Types;
using Applications.SciencesAppsShared.Types.Extensions;
using Applications.Tomography.BusinessLogic.BatchPositions;
using Applications.Tomography.Datamodel;
using System;
using System.Collections.Generic;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.CheckAndNotify
{
    public class CheckBatchPositionsDoseSymmetricAnglesForSpecifiedRangeActivity : ITask
    {
        /// <summary>
        /// Both limits hold radians after ToRadians, whatever the field names say; they are
        /// computed once per process.
        /// </summary>
        private static readonly double _maxAbsTiltAngleSlabTypeSampleInDegrees = 80.0.ToRadians();
        private static readonly double _maxAbsTiltAngleRodTypeSampleInDegrees = 90.0.ToRadians();
        /// <summary>
        /// Both fields are refreshed at the start of each Execute and read by
        /// CheckDoseSymmetricAnglesForSpecifiedRange.
        /// </summary>
        private double _maxAbsTiltAngleInRadians;
        private double _range;
        private readonly Data.IBatchParameters _batchParameters;
        private readonly Data.ITiltSchemeParameters _tiltSchemeParameters;
        private readonly Data.ISessionParameters _sessionParameters;
        private readonly IStatusUpdateService _statusUpdateService;

        public CheckBatchPositionsDoseSymmetricAnglesForSpecifiedRangeActivity([NotNull] Data.IBatchParameters batchParameters, [NotNull] Data.ITiltSchemeParameters tiltSchemeParameters, [NotNull] Data.ISessionParameters sessionParameters, [NotNull]IStatusUpdateService statusUpdateService)
        {
            _batchParameters = batchParameters ?? throw new System.ArgumentNullException(nameof(batchParameters));
            _tiltSchemeParameters = tiltSchemeParameters ?? throw new ArgumentNullException(nameof(tiltSchemeParameters));
            _sessionParameters = sessionParameters ?? throw new ArgumentNullException(nameof(sessionParameters));
            _statusUpdateService = statusUpdateService ?? throw new ArgumentNullException(nameof(statusUpdateService));
        }

        public void Execute()
        {
            _maxAbsTiltAngleInRadians = _sessionParameters.SpecimenType == SpecimenType.Slab ? _maxAbsTiltAngleSlabTypeSampleInDegrees : _maxAbsTiltAngleRodTypeSampleInDegrees;
            _range = _tiltSchemeParameters.DoseSymmetricRangeAngleInRadians;

            IReadOnlyList<IBatchPosition> batchPositionsList = _batchParameters.BatchPositionsList;
            if (_sessionParameters.BatchMode && batchPositionsList != null)
            {
                foreach (IBatchPosition position in batchPositionsList)
                {
                    // The stage alpha angle, StagePosition.A, is taken as the start angle of the
                    // scheme for that position.
                    CheckDoseSymmetricAnglesForSpecifiedRange(position.StagePosition.A);
                }
            }
        }

        private void CheckDoseSymmetricAnglesForSpecifiedRange(double startAngle)
        {
            double absAngle = Math.Abs(startAngle);
            // Example with a 60 degree range and the slab limit of 80: a start of 15 passes (15 +
            // 60 = 75); a start of 25 fails (85 > 80); a start of -70 fails because 70 > 60.
            if (absAngle > _range || (absAngle + _range > _maxAbsTiltAngleInRadians))
            {
                _statusUpdateService.ReportError(Resources.CheckDoseSymmetricAnglesForSpecifiedRangeActivity_IncorrectDoseSymetricRange);
                // Throwing at the first bad position means later positions are not checked or
                // reported.
                throw new TaskStoppedException();
            }
        }
    }
}
