namespace Applications.SciencesAppsShared.Types.Enums
{
    /// <summary>
    /// The kind of sample that the acquisition simulation generates.
    /// </summary>
    public enum GeneratedSampleType
    {
        Default,
        Quantifoil,

        /// <summary>
        /// A plain grid: the default sample.
        /// </summary>
        Grid = Default
    }
}
