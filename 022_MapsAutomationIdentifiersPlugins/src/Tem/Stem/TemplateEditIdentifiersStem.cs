/*
 * Holds the four STEM template edit identifier strings, each "TemStem" plus the class and member
 * names, with no {0} slot.
 */
namespace Maps.AutomationIdentifiers.Plugins.Tem.Stem
{
    public static class TemplateEditIdentifiersStem
    {
        public const string TilesXYStemTextBox = "TemStemTemplateEditIdentifiersStemTilesXYStemTextBox";
        public const string OverlapXYStemTextBox = "TemStemTemplateEditIdentifiersStemOverlapXYStemTextBox";
        public const string ResolutionStemTextBox = "TemStemTemplateEditIdentifiersStemResolutionStemTextBox";
        public const string DwellTimeStemTextBox = "TemStemTemplateEditIdentifiersStemDwellTimeStemTextBox";
    }
}
