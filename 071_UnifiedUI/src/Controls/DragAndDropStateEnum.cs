/*
 * Four drag-and-drop states: idle, dragging, drop allowed, drop forbidden.
 */
namespace UnifiedUI.Controls
{
    public enum DragAndDropStateEnum
    {
        Default,
        IsDragging,
        AllowsDrop,
        ForbidsDrop
    }
}
