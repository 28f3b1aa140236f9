namespace UnifiedUI.Controls
{
    /// <summary>
    /// Size of an expander header.
    /// </summary>
    public enum HeaderSizeEnum
    {
        Small,
        Base,
        Medium,
        Large
    }
}
