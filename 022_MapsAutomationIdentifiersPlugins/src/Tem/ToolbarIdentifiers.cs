/*
 * Holds four TEM toolbar button identifier strings, each "Tem" plus the class and member names.
 * Running and stopping eucentric have separate values.
 */
namespace Maps.AutomationIdentifiers.Plugins.Tem
{
    public static class ToolbarIdentifiers
    {
        public const string RunEucentricButton = "TemToolbarIdentifiersRunEucentricButton";
        public const string StopEucentricButton = "TemToolbarIdentifiersStopEucentricButton";
        public const string SnapshotButton = "TemToolbarIdentifiersSnapshotButton";
        public const string MagnificationAlignmentButton = "TemToolbarIdentifiersMagnificationAlignmentButton";
    }
}
