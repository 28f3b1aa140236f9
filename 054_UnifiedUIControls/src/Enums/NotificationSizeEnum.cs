namespace UnifiedUI.Controls
{
    /// <summary>
    /// Size of a notification; Auto picks one from the font size.
    /// </summary>
    public enum NotificationSizeEnum
    {
        Auto,
        Base,
        Medium,
        Large
    }
}
