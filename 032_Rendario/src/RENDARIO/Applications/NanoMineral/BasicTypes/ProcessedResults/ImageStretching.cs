namespace RENDARIO.Applications.NanoMineral.BasicTypes.ProcessedResults
{
    /// <summary>
    /// How a texture layer's grey levels are stretched for display; the flags combine.
    /// </summary>
    [System.Flags]
    public enum ImageStretching
    {
        None = 0,
        AsMeasured = 1,
        Normalised = 2,
        Equalised = 4
    }
}
