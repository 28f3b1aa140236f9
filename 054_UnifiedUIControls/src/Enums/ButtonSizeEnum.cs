using System.ComponentModel;

namespace UnifiedUI.Controls
{
    /// <summary>
    /// Size of a button; the description is the key of the double resource that holds its size.
    /// </summary>
    public enum ButtonSizeEnum
    {
        Auto,
        [Description("SmallButtonSize")]
        Small,
        [Description("BaseButtonSize")]
        Base,
        [Description("MediumButtonSize")]
        Medium,
        [Description("LargeButtonSize")]
        Large
    }
}
