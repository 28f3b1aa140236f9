namespace UnifiedUI.Controls
{
    /// <summary>
    /// Format of the time shown by a TimeBox.
    /// </summary>
    public enum TimeBoxFormat
    {
        Short,
        Long,
        Full
    }
}
