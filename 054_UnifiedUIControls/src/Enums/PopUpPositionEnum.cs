namespace UnifiedUI.Controls
{
    /// <summary>
    /// Where a popup opens relative to its button, and how it aligns.
    /// </summary>
    public enum PopUpPositionEnum
    {
        BottomAlignLeft,
        BottomAlignCenter,
        BottomAlignRight,
        TopAlignLeft,
        TopAlignCenter,
        TopAlignRight,
        LeftAlignTop,
        LeftAlignCenter,
        LeftAlignBottom,
        RightAlignTop,
        RightAlignCenter,
        RightAlignBottom
    }
}
