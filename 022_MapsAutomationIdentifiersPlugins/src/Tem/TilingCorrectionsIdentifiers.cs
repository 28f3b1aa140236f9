/*
 * Holds identifier strings for a TEM tiling corrections view with three tabs, three lookup tables
 * and four dialog buttons. Apart from the view value, member names match
 * AlignmentCorrectionsIdentifiers one for one. Each value here carries
 * TilingCorrectionsIdentifiers as its class part, so the two views stay distinct.
 */
namespace Maps.AutomationIdentifiers.Plugins.Tem
{
    public static class TilingCorrectionsIdentifiers
    {
        public const string TilingCorrectionsView = "TemTilingCorrectionsIdentifiersTilingCorrectionsView";
        public const string TemTab = "TemTilingCorrectionsIdentifiersTemTab";
        public const string EftemTab = "TemTilingCorrectionsIdentifiersEftemTab";
        public const string StemTab = "TemTilingCorrectionsIdentifiersStemTab";
        public const string TemAlignmentCorrectionsLookupTable = "TemTilingCorrectionsIdentifiersTemAlignmentCorrectionsLookupTable";
        public const string EftemAlignmentCorrectionsLookupTable = "TemTilingCorrectionsIdentifiersEftemAlignmentCorrectionsLookupTable";
        public const string StemAlignmentCorrectionsLookupTable = "TemTilingCorrectionsIdentifiersStemAlignmentCorrectionsLookupTable";

        public const string ExportButton = "TemTilingCorrectionsIdentifiersExportButton";
        public const string ImportButton = "TemTilingCorrectionsIdentifiersImportButton";
        public const string OkButton = "TemTilingCorrectionsIdentifiersOkButton";
        public const string CancelButton = "TemTilingCorrectionsIdentifiersCancelButton";
    }
}
