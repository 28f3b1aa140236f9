/*
 * Holds six TEM/EFTEM template edit identifier strings, each "TemTemEftem" plus the class and
 * member names. Tiles and overlap use combined XY values, as in the STEM template edit class.
 */
namespace Maps.AutomationIdentifiers.Plugins.Tem.TemEftem
{
    public static class TemplateEditIdentifiers
    {
        public const string TilesXYTextBox = "TemTemEftemTemplateEditIdentifiersTilesXYTextBox";
        public const string OverlapXYTextBox = "TemTemEftemTemplateEditIdentifiersOverlapXYTextBox";
        public const string ResolutionTextBox = "TemTemEftemTemplateEditIdentifiersResolutionTextBox";
        public const string MagnificationTextBox = "TemTemEftemTemplateEditIdentifiersMagnificationTextBox";
        public const string SpotSizeTextBox = "TemTemEftemTemplateEditIdentifiersSpotSizeTextBox";
        public const string ProbeModeTextBox = "TemTemEftemTemplateEditIdentifiersProbeModeTextBox";
    }
}
