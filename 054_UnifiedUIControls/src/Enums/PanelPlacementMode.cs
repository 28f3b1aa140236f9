namespace UnifiedUI.Controls
{
    /// <summary>
    /// Side on which the panel of a split view stands.
    /// </summary>
    public enum PanelPlacementMode
    {
        Left,
        Right
    }
}
