namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// Identifies what action is to be taken at the end of feg flashing to restore the optimal Field Emission source setting
    /// </summary>
    public enum FegPostFlashingActionType
    {
        /// <summary>
        /// Zero is the default, so an unset action type restores the optimal beam current.
        /// </summary>
        RestoreOptimalBeamCurrent = 0,

        /// <summary>
        /// Restores the extractor voltage instead of the beam current.
        /// </summary>
        RestoreOptimalExtractorVoltage = 1
    }
}
