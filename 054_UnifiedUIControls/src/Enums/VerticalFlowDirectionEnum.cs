namespace UnifiedUI.Controls
{
    /// <summary>
    /// Direction in which content flows vertically.
    /// </summary>
    public enum VerticalFlowDirectionEnum
    {
        TopToBottom,
        BottomToTop
    }
}
