/*
 * Declares 104 brush key strings as static fields of UnifiedUIBrushes, each value spelled exactly
 * like its field name. The keys are grouped as background, basic, diverging, foreground, main,
 * priority, qualitative, sequential, series, shadow, status and transparent. The class has no
 * methods or logic. All but two keys have a partner in UnifiedUIColors with Color in place of
 * Brush.
 */
namespace UnifiedUI.Theme.Palettes
{
    /// <summary>
    /// Fields are listed in alphabetical order. Each level variant is a base name followed by
    /// SubLevel or UpLevel and a step number, the same pattern the color keys use.
    /// </summary>
    public sealed class UnifiedUIBrushes
    {
        /// <summary>
        /// An instance carries no data because every member is static; the keys are read through
        /// the type, e.g. UnifiedUIBrushes.MainBrush.
        /// </summary>
        public UnifiedUIBrushes() { }

        /// <summary>
        /// These are static fields rather than const, so they cannot be used where C# needs a
        /// constant, such as a switch case label or an attribute argument.
        /// </summary>
        public static string BackgroundBrush = "BackgroundBrush";

        /// <summary>
        /// Background keys go three steps down, SubLevel1 to SubLevel3, and two steps up, UpLevel1
        /// and UpLevel2.
        /// </summary>
        public static string BackgroundSubLevel1Brush = "BackgroundSubLevel1Brush";

        public static string BackgroundSubLevel2Brush = "BackgroundSubLevel2Brush";

        public static string BackgroundSubLevel3Brush = "BackgroundSubLevel3Brush";

        public static string BackgroundUpLevel1Brush = "BackgroundUpLevel1Brush";

        public static string BackgroundUpLevel2Brush = "BackgroundUpLevel2Brush";

        /// <summary>
        /// Eight basic keys, Black, Blue, Green, Orange, Purple, Red, White and Yellow, in
        /// alphabetical order.
        /// </summary>
        public static string BasicBlackBrush = "BasicBlackBrush";

        public static string BasicBlueBrush = "BasicBlueBrush";

        public static string BasicGreenBrush = "BasicGreenBrush";

        public static string BasicOrangeBrush = "BasicOrangeBrush";

        public static string BasicPurpleBrush = "BasicPurpleBrush";

        public static string BasicRedBrush = "BasicRedBrush";

        public static string BasicWhiteBrush = "BasicWhiteBrush";

        public static string BasicYellowBrush = "BasicYellowBrush";

        /// <summary>
        /// Diverging keys run from 01 to 11 with zero-padded numbers, so a key built from an index
        /// must pad to two digits, e.g. 3 gives Diverging03Brush.
        /// </summary>
        public static string Diverging01Brush = "Diverging01Brush";

        public static string Diverging02Brush = "Diverging02Brush";

        public static string Diverging03Brush = "Diverging03Brush";

        public static string Diverging04Brush = "Diverging04Brush";

        public static string Diverging05Brush = "Diverging05Brush";

        public static string Diverging06Brush = "Diverging06Brush";

        public static string Diverging07Brush = "Diverging07Brush";

        public static string Diverging08Brush = "Diverging08Brush";

        public static string Diverging09Brush = "Diverging09Brush";

        public static string Diverging10Brush = "Diverging10Brush";

        public static string Diverging11Brush = "Diverging11Brush";

        /// <summary>
        /// Foreground has three SubLevel steps and one UpLevel step. The Disabled and MouseOver
        /// keys below are the only two brush keys with no matching color key.
        /// </summary>
        public static string ForegroundBrush = "ForegroundBrush";

        public static string ForegroundDisabledBrush = "ForegroundDisabledBrush";

        public static string ForegroundMouseOverBrush = "ForegroundMouseOverBrush";

        public static string ForegroundSubLevel1Brush = "ForegroundSubLevel1Brush";

        public static string ForegroundSubLevel2Brush = "ForegroundSubLevel2Brush";

        public static string ForegroundSubLevel3Brush = "ForegroundSubLevel3Brush";

        public static string ForegroundUpLevel1Brush = "ForegroundUpLevel1Brush";

        /// <summary>
        /// Main has one step each way, SubLevel1 and UpLevel1.
        /// </summary>
        public static string MainBrush = "MainBrush";

        public static string MainSubLevel1Brush = "MainSubLevel1Brush";

        public static string MainUpLevel1Brush = "MainUpLevel1Brush";

        /// <summary>
        /// Three priorities, Primary, Secondary and Tertiary, each have a base key plus SubLevel1
        /// and UpLevel1 keys, nine keys in all.
        /// </summary>
        public static string PriorityPrimaryBrush = "PriorityPrimaryBrush";

        public static string PriorityPrimarySubLevel1Brush = "PriorityPrimarySubLevel1Brush";

        public static string PriorityPrimaryUpLevel1Brush = "PriorityPrimaryUpLevel1Brush";

        public static string PrioritySecondaryBrush = "PrioritySecondaryBrush";

        public static string PrioritySecondarySubLevel1Brush = "PrioritySecondarySubLevel1Brush";

        public static string PrioritySecondaryUpLevel1Brush = "PrioritySecondaryUpLevel1Brush";

        public static string PriorityTertiaryBrush = "PriorityTertiaryBrush";

        public static string PriorityTertiarySubLevel1Brush = "PriorityTertiarySubLevel1Brush";

        public static string PriorityTertiaryUpLevel1Brush = "PriorityTertiaryUpLevel1Brush";

        /// <summary>
        /// Qualitative keys run from 01 to 10, padded to two digits like the other numbered groups.
        /// </summary>
        public static string Qualitative01Brush = "Qualitative01Brush";

        public static string Qualitative02Brush = "Qualitative02Brush";

        public static string Qualitative03Brush = "Qualitative03Brush";

        public static string Qualitative04Brush = "Qualitative04Brush";

        public static string Qualitative05Brush = "Qualitative05Brush";

        public static string Qualitative06Brush = "Qualitative06Brush";

        public static string Qualitative07Brush = "Qualitative07Brush";

        public static string Qualitative08Brush = "Qualitative08Brush";

        public static string Qualitative09Brush = "Qualitative09Brush";

        public static string Qualitative10Brush = "Qualitative10Brush";

        /// <summary>
        /// Sequential keys run from 01 to 09.
        /// </summary>
        public static string Sequential01Brush = "Sequential01Brush";

        public static string Sequential02Brush = "Sequential02Brush";

        public static string Sequential03Brush = "Sequential03Brush";

        public static string Sequential04Brush = "Sequential04Brush";

        public static string Sequential05Brush = "Sequential05Brush";

        public static string Sequential06Brush = "Sequential06Brush";

        public static string Sequential07Brush = "Sequential07Brush";

        public static string Sequential08Brush = "Sequential08Brush";

        public static string Sequential09Brush = "Sequential09Brush";

        /// <summary>
        /// Twelve series, 01 to 12, each with only a base key and a SubLevel1 key; there are no
        /// UpLevel series keys.
        /// </summary>
        public static string Series01Brush = "Series01Brush";

        public static string Series01SubLevel1Brush = "Series01SubLevel1Brush";

        public static string Series02Brush = "Series02Brush";

        public static string Series02SubLevel1Brush = "Series02SubLevel1Brush";

        public static string Series03Brush = "Series03Brush";

        public static string Series03SubLevel1Brush = "Series03SubLevel1Brush";

        public static string Series04Brush = "Series04Brush";

        public static string Series04SubLevel1Brush = "Series04SubLevel1Brush";

        public static string Series05Brush = "Series05Brush";

        public static string Series05SubLevel1Brush = "Series05SubLevel1Brush";

        public static string Series06Brush = "Series06Brush";

        public static string Series06SubLevel1Brush = "Series06SubLevel1Brush";

        public static string Series07Brush = "Series07Brush";

        public static string Series07SubLevel1Brush = "Series07SubLevel1Brush";

        public static string Series08Brush = "Series08Brush";

        public static string Series08SubLevel1Brush = "Series08SubLevel1Brush";

        public static string Series09Brush = "Series09Brush";

        public static string Series09SubLevel1Brush = "Series09SubLevel1Brush";

        public static string Series10Brush = "Series10Brush";

        public static string Series10SubLevel1Brush = "Series10SubLevel1Brush";

        public static string Series11Brush = "Series11Brush";

        public static string Series11SubLevel1Brush = "Series11SubLevel1Brush";

        public static string Series12Brush = "Series12Brush";

        public static string Series12SubLevel1Brush = "Series12SubLevel1Brush";

        /// <summary>
        /// Shadow and Transparent stand alone, with no level variants.
        /// </summary>
        public static string ShadowBrush = "ShadowBrush";

        /// <summary>
        /// Five statuses, Config, Danger, Info, Success and Warning, each have base, SubLevel1 and
        /// UpLevel1 keys, fifteen in all.
        /// </summary>
        public static string StatusConfigBrush = "StatusConfigBrush";

        public static string StatusConfigSubLevel1Brush = "StatusConfigSubLevel1Brush";

        public static string StatusConfigUpLevel1Brush = "StatusConfigUpLevel1Brush";

        public static string StatusDangerBrush = "StatusDangerBrush";

        public static string StatusDangerSubLevel1Brush = "StatusDangerSubLevel1Brush";

        public static string StatusDangerUpLevel1Brush = "StatusDangerUpLevel1Brush";

        public static string StatusInfoBrush = "StatusInfoBrush";

        public static string StatusInfoSubLevel1Brush = "StatusInfoSubLevel1Brush";

        public static string StatusInfoUpLevel1Brush = "StatusInfoUpLevel1Brush";

        public static string StatusSuccessBrush = "StatusSuccessBrush";

        public static string StatusSuccessSubLevel1Brush = "StatusSuccessSubLevel1Brush";

        public static string StatusSuccessUpLevel1Brush = "StatusSuccessUpLevel1Brush";

        public static string StatusWarningBrush = "StatusWarningBrush";

        public static string StatusWarningSubLevel1Brush = "StatusWarningSubLevel1Brush";

        public static string StatusWarningUpLevel1Brush = "StatusWarningUpLevel1Brush";

        public static string TransparentBrush = "TransparentBrush";

    }
}
