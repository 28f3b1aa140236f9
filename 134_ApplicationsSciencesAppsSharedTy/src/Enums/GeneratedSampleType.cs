namespace Applications.SciencesAppsShared.Types.Enums
{
    /// <summary>
    /// The kind of sample that the acquisition simulation generates.
    /// </summary>
    public enum GeneratedSampleType
    {
        Default,
        Quantifoil,
        Grid
    }
}
