namespace UnifiedUI.Controls
{
    /// <summary>
    /// Position of a toggle button in its flow.
    /// </summary>
    public enum FlowPositionEnum
    {
        First,
        Middle,
        Last
    }
}
