namespace UnifiedUI.Controls
{
    /// <summary>
    /// How the nodes of a workflow can be selected; apart from None the names are those of
    /// SelectionMode, which WorkflowControl parses them into.
    /// </summary>
    public enum WorkflowSelectionModeEnum
    {
        None,
        Single,
        Multiple,
        Extended
    }
}
