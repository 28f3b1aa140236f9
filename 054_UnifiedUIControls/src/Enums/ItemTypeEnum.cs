namespace UnifiedUI.Controls
{
    /// <summary>
    /// Kind of a split view item.
    /// </summary>
    public enum ItemTypeEnum
    {
        Default,
        Menu,
        Back
    }
}
