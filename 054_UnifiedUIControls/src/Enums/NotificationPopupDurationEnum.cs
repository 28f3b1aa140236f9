using System.ComponentModel;

namespace UnifiedUI.Controls.Props
{
    /// <summary>
    /// How long a notification popup stays open; the description is the time in seconds (Always is the longest a timer takes).
    /// </summary>
    public enum NotificationPopupDurationEnum
    {
        [Description("3")]
        Short,
        [Description("5")]
        Default,
        [Description("10")]
        Long,
        [Description("2147483")]
        Always
    }
}
