/*
 * Holds identifier strings for a TEM alignment correction tables view: three tabs, three lookup
 * tables and four dialog buttons. Each value is "Tem" plus the class and member names.
 * TilingCorrectionsIdentifiers has members of the same names, but their values carry a different
 * class part, so the two sets never collide.
 */
namespace Maps.AutomationIdentifiers.Plugins.Tem
{
    public static class AlignmentCorrectionsIdentifiers
    {
        public const string AlignmentCorrectionTablesView = "TemAlignmentCorrectionsIdentifiersAlignmentCorrectionTablesView";
        public const string TemTab = "TemAlignmentCorrectionsIdentifiersTemTab";
        public const string EftemTab = "TemAlignmentCorrectionsIdentifiersEftemTab";
        public const string StemTab = "TemAlignmentCorrectionsIdentifiersStemTab";
        /// <summary>
        /// The lookup table entries follow the same TEM, EFTEM, STEM order as the three tab values
        /// above.
        /// </summary>
        public const string TemAlignmentCorrectionsLookupTable = "TemAlignmentCorrectionsIdentifiersTemAlignmentCorrectionsLookupTable";
        public const string EftemAlignmentCorrectionsLookupTable = "TemAlignmentCorrectionsIdentifiersEftemAlignmentCorrectionsLookupTable";
        public const string StemAlignmentCorrectionsLookupTable = "TemAlignmentCorrectionsIdentifiersStemAlignmentCorrectionsLookupTable";

        public const string ExportButton = "TemAlignmentCorrectionsIdentifiersExportButton";
        public const string ImportButton = "TemAlignmentCorrectionsIdentifiersImportButton";
        public const string OkButton = "TemAlignmentCorrectionsIdentifiersOkButton";
        public const string CancelButton = "TemAlignmentCorrectionsIdentifiersCancelButton";
    }
}
