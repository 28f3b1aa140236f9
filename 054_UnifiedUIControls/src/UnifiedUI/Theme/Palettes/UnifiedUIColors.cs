/*
 * Declares 104 color key strings as static fields of UnifiedUIColors, each value identical to its
 * field name. They use the same groups and alphabetical order as the brush keys. No method here
 * reads or changes them. All but the two HightContrast keys have a partner in UnifiedUIBrushes
 * with Brush in place of Color.
 */
namespace UnifiedUI.Theme.Palettes
{
    /// <summary>
    /// Each level variant appends SubLevel or UpLevel and a step number to a base name, e.g.
    /// MainSubLevel1Color from MainColor, the same order the brush keys use.
    /// </summary>
    public sealed class UnifiedUIColors
    {
        /// <summary>
        /// Every member is static, so a constructed instance holds nothing; the keys are reached
        /// through the type, e.g. UnifiedUIColors.ShadowColor.
        /// </summary>
        public UnifiedUIColors() { }

        /// <summary>
        /// As non-const static fields, these are set when the type initializes and cannot be used
        /// as a switch case label or an attribute argument.
        /// </summary>
        public static string BackgroundColor = "BackgroundColor";

        /// <summary>
        /// Background has five variants around the base key: SubLevel1 to SubLevel3 going down and
        /// UpLevel1 to UpLevel2 going up.
        /// </summary>
        public static string BackgroundSubLevel1Color = "BackgroundSubLevel1Color";

        public static string BackgroundSubLevel2Color = "BackgroundSubLevel2Color";

        public static string BackgroundSubLevel3Color = "BackgroundSubLevel3Color";

        public static string BackgroundUpLevel1Color = "BackgroundUpLevel1Color";

        public static string BackgroundUpLevel2Color = "BackgroundUpLevel2Color";

        /// <summary>
        /// Eight basic color keys, Black through Yellow in alphabetical order.
        /// </summary>
        public static string BasicBlackColor = "BasicBlackColor";

        public static string BasicBlueColor = "BasicBlueColor";

        public static string BasicGreenColor = "BasicGreenColor";

        public static string BasicOrangeColor = "BasicOrangeColor";

        public static string BasicPurpleColor = "BasicPurpleColor";

        public static string BasicRedColor = "BasicRedColor";

        public static string BasicWhiteColor = "BasicWhiteColor";

        public static string BasicYellowColor = "BasicYellowColor";

        /// <summary>
        /// Diverging01 to Diverging11 use two-digit numbers, so index 7 maps to Diverging07Color
        /// and not Diverging7Color.
        /// </summary>
        public static string Diverging01Color = "Diverging01Color";

        public static string Diverging02Color = "Diverging02Color";

        public static string Diverging03Color = "Diverging03Color";

        public static string Diverging04Color = "Diverging04Color";

        public static string Diverging05Color = "Diverging05Color";

        public static string Diverging06Color = "Diverging06Color";

        public static string Diverging07Color = "Diverging07Color";

        public static string Diverging08Color = "Diverging08Color";

        public static string Diverging09Color = "Diverging09Color";

        public static string Diverging10Color = "Diverging10Color";

        public static string Diverging11Color = "Diverging11Color";

        /// <summary>
        /// Foreground here has only SubLevel1 to SubLevel3 and UpLevel1; the Disabled and MouseOver
        /// variants exist only among the brush keys.
        /// </summary>
        public static string ForegroundColor = "ForegroundColor";

        public static string ForegroundSubLevel1Color = "ForegroundSubLevel1Color";

        public static string ForegroundSubLevel2Color = "ForegroundSubLevel2Color";

        public static string ForegroundSubLevel3Color = "ForegroundSubLevel3Color";

        public static string ForegroundUpLevel1Color = "ForegroundUpLevel1Color";

        /// <summary>
        /// HightContrastDarkColor and HightContrastLightColor are the only two color keys with no
        /// brush key of the same stem.
        /// </summary>
        public static string HightContrastDarkColor = "HightContrastDarkColor";

        public static string HightContrastLightColor = "HightContrastLightColor";

        /// <summary>
        /// Main has a single step down and a single step up.
        /// </summary>
        public static string MainColor = "MainColor";

        public static string MainSubLevel1Color = "MainSubLevel1Color";

        public static string MainUpLevel1Color = "MainUpLevel1Color";

        /// <summary>
        /// Primary, Secondary and Tertiary each have base, SubLevel1 and UpLevel1 keys.
        /// </summary>
        public static string PriorityPrimaryColor = "PriorityPrimaryColor";

        public static string PriorityPrimarySubLevel1Color = "PriorityPrimarySubLevel1Color";

        public static string PriorityPrimaryUpLevel1Color = "PriorityPrimaryUpLevel1Color";

        public static string PrioritySecondaryColor = "PrioritySecondaryColor";

        public static string PrioritySecondarySubLevel1Color = "PrioritySecondarySubLevel1Color";

        public static string PrioritySecondaryUpLevel1Color = "PrioritySecondaryUpLevel1Color";

        public static string PriorityTertiaryColor = "PriorityTertiaryColor";

        public static string PriorityTertiarySubLevel1Color = "PriorityTertiarySubLevel1Color";

        public static string PriorityTertiaryUpLevel1Color = "PriorityTertiaryUpLevel1Color";

        /// <summary>
        /// Ten qualitative keys, numbered 01 to 10.
        /// </summary>
        public static string Qualitative01Color = "Qualitative01Color";

        public static string Qualitative02Color = "Qualitative02Color";

        public static string Qualitative03Color = "Qualitative03Color";

        public static string Qualitative04Color = "Qualitative04Color";

        public static string Qualitative05Color = "Qualitative05Color";

        public static string Qualitative06Color = "Qualitative06Color";

        public static string Qualitative07Color = "Qualitative07Color";

        public static string Qualitative08Color = "Qualitative08Color";

        public static string Qualitative09Color = "Qualitative09Color";

        public static string Qualitative10Color = "Qualitative10Color";

        /// <summary>
        /// Nine sequential keys, 01 to 09, written with two digits even below ten.
        /// </summary>
        public static string Sequential01Color = "Sequential01Color";

        public static string Sequential02Color = "Sequential02Color";

        public static string Sequential03Color = "Sequential03Color";

        public static string Sequential04Color = "Sequential04Color";

        public static string Sequential05Color = "Sequential05Color";

        public static string Sequential06Color = "Sequential06Color";

        public static string Sequential07Color = "Sequential07Color";

        public static string Sequential08Color = "Sequential08Color";

        public static string Sequential09Color = "Sequential09Color";

        /// <summary>
        /// Twelve series, each a base key followed by its SubLevel1 key; series keys have no
        /// UpLevel step.
        /// </summary>
        public static string Series01Color = "Series01Color";

        public static string Series01SubLevel1Color = "Series01SubLevel1Color";

        public static string Series02Color = "Series02Color";

        public static string Series02SubLevel1Color = "Series02SubLevel1Color";

        public static string Series03Color = "Series03Color";

        public static string Series03SubLevel1Color = "Series03SubLevel1Color";

        public static string Series04Color = "Series04Color";

        public static string Series04SubLevel1Color = "Series04SubLevel1Color";

        public static string Series05Color = "Series05Color";

        public static string Series05SubLevel1Color = "Series05SubLevel1Color";

        public static string Series06Color = "Series06Color";

        public static string Series06SubLevel1Color = "Series06SubLevel1Color";

        public static string Series07Color = "Series07Color";

        public static string Series07SubLevel1Color = "Series07SubLevel1Color";

        public static string Series08Color = "Series08Color";

        public static string Series08SubLevel1Color = "Series08SubLevel1Color";

        public static string Series09Color = "Series09Color";

        public static string Series09SubLevel1Color = "Series09SubLevel1Color";

        public static string Series10Color = "Series10Color";

        public static string Series10SubLevel1Color = "Series10SubLevel1Color";

        public static string Series11Color = "Series11Color";

        public static string Series11SubLevel1Color = "Series11SubLevel1Color";

        public static string Series12Color = "Series12Color";

        public static string Series12SubLevel1Color = "Series12SubLevel1Color";

        /// <summary>
        /// Shadow is a single key with no variants, as is TransparentColor at the end.
        /// </summary>
        public static string ShadowColor = "ShadowColor";

        /// <summary>
        /// Config, Danger, Info, Success and Warning statuses each have three keys: base, SubLevel1
        /// and UpLevel1.
        /// </summary>
        public static string StatusConfigColor = "StatusConfigColor";

        public static string StatusConfigSubLevel1Color = "StatusConfigSubLevel1Color";

        public static string StatusConfigUpLevel1Color = "StatusConfigUpLevel1Color";

        public static string StatusDangerColor = "StatusDangerColor";

        public static string StatusDangerSubLevel1Color = "StatusDangerSubLevel1Color";

        public static string StatusDangerUpLevel1Color = "StatusDangerUpLevel1Color";

        public static string StatusInfoColor = "StatusInfoColor";

        public static string StatusInfoSubLevel1Color = "StatusInfoSubLevel1Color";

        public static string StatusInfoUpLevel1Color = "StatusInfoUpLevel1Color";

        public static string StatusSuccessColor = "StatusSuccessColor";

        public static string StatusSuccessSubLevel1Color = "StatusSuccessSubLevel1Color";

        public static string StatusSuccessUpLevel1Color = "StatusSuccessUpLevel1Color";

        public static string StatusWarningColor = "StatusWarningColor";

        public static string StatusWarningSubLevel1Color = "StatusWarningSubLevel1Color";

        public static string StatusWarningUpLevel1Color = "StatusWarningUpLevel1Color";

        public static string TransparentColor = "TransparentColor";
    }
}
