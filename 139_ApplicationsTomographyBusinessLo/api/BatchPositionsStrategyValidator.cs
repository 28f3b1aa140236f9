// Added: the check of a new batch position against the batch it joins, written from its caller (the screens' batch positions data access).
using System;
using System.Linq;
using Applications.Tomography.BusinessLogic.Persistence;
using Applications.Tomography.Datamodel;

namespace Applications.Tomography.BusinessLogic.BatchPositions
{
    /// <summary>
    /// A position's images and list entry are kept under its name, so a new position needs a name
    /// that no position of the session's batch list holds.
    /// </summary>
    public class BatchPositionsStrategyValidator : IBatchPositionsStrategyValidator
    {
        private readonly IParameterAccessor _parameterAccessor;

        public BatchPositionsStrategyValidator(IParameterAccessor parameterAccessor)
        {
            _parameterAccessor = parameterAccessor ?? throw new ArgumentNullException(nameof(parameterAccessor));
        }

        public bool IsValid(IBatchPositionParameters batchPosition, out string message)
        {
            if (string.IsNullOrEmpty(batchPosition.Name))
            {
                message = "The position has no name.";
                return false;
            }

            var positions = _parameterAccessor.GetBatchPositionsListFileHandler().LoadXmlFileParameter().BatchPositions;
            if (positions.Any(x => x.Name == batchPosition.Name))
            {
                message = $"A position named '{batchPosition.Name}' is already in the batch.";
                return false;
            }

            message = string.Empty;
            return true;
        }
    }
}
