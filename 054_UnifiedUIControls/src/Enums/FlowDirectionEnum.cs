namespace UnifiedUI.Controls
{
    /// <summary>
    /// Direction in which a flow of toggle buttons runs.
    /// </summary>
    public enum FlowDirectionEnum
    {
        LeftToRight,
        RightToLeft
    }
}
