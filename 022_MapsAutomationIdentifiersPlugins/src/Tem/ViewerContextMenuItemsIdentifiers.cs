/*
 * Holds three TEM viewer context menu item identifier strings, each "Tem" plus the class and
 * member names, used as they stand with no formatting.
 */
namespace Maps.AutomationIdentifiers.Plugins.Tem
{
    public static class ViewerContextMenuItemsIdentifiers
    {
        public const string TakeSnapshotMenuItem = "TemViewerContextMenuItemsIdentifiersTakeSnapshotMenuItem";
        public const string RotateViewerToFovMenuItem = "TemViewerContextMenuItemsIdentifiersRotateViewerToFovMenuItem";
        public const string RotateViewerToTileSetMenuItem = "TemViewerContextMenuItemsIdentifiersRotateViewerToTileSetMenuItem";
    }
}
