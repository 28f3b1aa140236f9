using Applications.SciencesAppsShared.Types;

namespace Applications.Tomography.Tasks.Data
{
    /// <summary>
    /// Helpers that read batch parameters.
    /// </summary>
    public static class BatchParametersExtensions
    {
        /// <summary>
        /// Checks if positions are processed are selected manually on instrument or calculated in software
        /// </summary>
        /// <param name="batchParameters">Batch parameters</param>
        /// <returns>True if positions are selected manually on instrument, false otherwise</returns>
        public static bool HasPositionSelectedManually(this IBatchParameters batchParameters) =>
            batchParameters.PositionNamesToProcess != null;
    }
}
