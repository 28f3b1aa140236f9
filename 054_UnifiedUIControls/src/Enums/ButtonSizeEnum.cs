using System.ComponentModel;

namespace UnifiedUI.Controls
{
    /// <summary>
    /// Size of a button; the description is the key of the double resource that holds its size.
    /// </summary>
    public enum ButtonSizeEnum
    {
        Auto,
        [Description(Constants.ButtonSizeSmallResourceKey)]
        Small,
        [Description(Constants.ButtonSizeBaseResourceKey)]
        Base,
        [Description(Constants.ButtonSizeMediumResourceKey)]
        Medium,
        [Description(Constants.ButtonSizeLargeResourceKey)]
        Large
    }
}
