/*
 * Named string keys for four size scales (font size, corner radius, button size and header size),
 * each in Small, Base, Medium and Large steps. In every value the step comes first, so
 * FontSizeSmallResourceKey holds "SmallFontSize".
 */
namespace UnifiedUI.Controls
{
    /// <summary>
    /// Because these are const, their values are copied at compile time into any assembly that
    /// reads them, so changing a key string means rebuilding those assemblies too.
    /// </summary>
    public class Constants
    {
        ///<summary> Font Size Constants </summary>
        public const string FontSizeSmallResourceKey = "SmallFontSize";
        public const string FontSizeBaseResourceKey = "BaseFontSize";
        public const string FontSizeMediumResourceKey = "MediumFontSize";
        public const string FontSizeLargeResourceKey = "LargeFontSize";
        ///<summary> Corner Radius Constants </summary>
        public const string CornerRadiusSmallResourceKey = "SmallCornerRadius";
        public const string CornerRadiusBaseResourceKey = "BaseCornerRadius";
        public const string CornerRadiusMediumResourceKey = "MediumCornerRadius";
        public const string CornerRadiusLargeResourceKey = "LargeCornerRadius";
        ///<summary> Button Size Constants </summary>
        public const string ButtonSizeSmallResourceKey = "SmallButtonSize";
        public const string ButtonSizeBaseResourceKey = "BaseButtonSize";
        public const string ButtonSizeMediumResourceKey = "MediumButtonSize";
        public const string ButtonSizeLargeResourceKey = "LargeButtonSize";
        ///<summary> Header Size Constants </summary>
        public const string HeaderSizeSmallResourceKey = "SmallHeaderSize";
        public const string HeaderSizeBaseResourceKey = "BaseHeaderSize";
        public const string HeaderSizeMediumResourceKey = "MediumHeaderSize";
        public const string HeaderSizeLargeResourceKey = "LargeHeaderSize";
    }
}
