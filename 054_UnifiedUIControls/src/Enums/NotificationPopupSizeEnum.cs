namespace UnifiedUI.Controls.Props
{
    /// <summary>
    /// Size of a notification popup.
    /// </summary>
    public enum NotificationPopupSizeEnum
    {
        Base,
        Medium,
        Large
    }
}
