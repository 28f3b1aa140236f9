using System.ComponentModel;

namespace UnifiedUI.Theme.Palettes
{
    /// <summary>
    /// The palettes of the theme. The description is the palette dictionary; its Constants.xaml and
    /// Fonts.xaml stand beside it (UnifiedUIStyle swaps "Palette" for "Constants" or "Fonts").
    /// </summary>
    public enum UnifiedUIPalettes
    {
        [Description("/UnifiedUI.Theme;component/Themes/Dark/Palette.xaml")]
        DarkPalette,
        [Description("/UnifiedUI.Theme;component/Themes/Dark/Palette.xaml")]
        Default,
        [Description("/UnifiedUI.Theme;component/Themes/LightBlue/Palette.xaml")]
        LightBlue,
        [Description("/UnifiedUI.Theme;component/Themes/SpaceGrayLight/Palette.xaml")]
        SpaceGrayLight
    }
}
