namespace Rendario.SharedObjects
{
    /// <summary>
    /// Sub-mode within TEM operation; it has no effect in STEM.
    /// </summary>
    public enum ColumnOperatingTemSubMode
    {
        BrightField,
        DarkField,
        ACDarkField,
        Holography,

        // Spellings that the grid atlas service's settings conversions use.
        Brightfield = BrightField,
        Darkfield = DarkField,
        Acdarkfield = ACDarkField,
    }
}
