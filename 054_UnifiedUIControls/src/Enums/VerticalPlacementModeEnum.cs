namespace UnifiedUI.Controls
{
    /// <summary>
    /// Where a popup stands above or below its target.
    /// </summary>
    public enum VerticalPlacementModeEnum
    {
        Top,
        Bottom
    }
}
