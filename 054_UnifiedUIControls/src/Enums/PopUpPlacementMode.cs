namespace UnifiedUI.Controls
{
    /// <summary>
    /// Side of its button on which a popover opens.
    /// </summary>
    public enum PopUpPlacementMode
    {
        Bottom,
        Top,
        Left,
        Right
    }
}
