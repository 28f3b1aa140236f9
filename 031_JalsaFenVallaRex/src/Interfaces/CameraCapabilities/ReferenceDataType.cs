namespace JalsaFen.VallaRex.Interfaces.CameraCapabilities
{
    /// <summary>
    /// Type of reference data.
    /// </summary>
    public enum ReferenceDataType
    {
        /// <summary>
        /// Dark reference.
        /// </summary>
        Dark,

        /// <summary>
        /// Gain reference.
        /// </summary>
        Gain,

        /// <summary>
        /// Gain and offset reference.
        /// </summary>
        GainAndOffset,

        /// <summary>
        /// Linearization image.
        /// </summary>
        Linearization
    }
}
