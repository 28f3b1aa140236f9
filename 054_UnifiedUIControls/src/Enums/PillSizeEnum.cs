namespace UnifiedUI.Controls
{
    /// <summary>
    /// Size of a pill; Auto follows the font size.
    /// </summary>
    public enum PillSizeEnum
    {
        Auto,
        Small,
        Base,
        Medium,
        Large
    }
}
