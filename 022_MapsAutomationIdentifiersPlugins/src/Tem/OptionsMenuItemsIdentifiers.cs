/*
 * Lists the identifier strings for the TEM options menu and its four entries as constants. Each
 * value begins with "TemSettings" followed by the class and member names and has no {0} slot, so
 * it matches one menu item directly.
 */
namespace Maps.AutomationIdentifiers.Plugins.Tem
{
    public static class OptionsMenuItemsIdentifiers
    {
        public const string OptionsMenuItem = "TemSettingsOptionsMenuItemsIdentifiersOptionsMenuItem";
        public const string AlignmentCorrectionsMenuItem = "TemSettingsOptionsMenuItemsIdentifiersAlignmentCorrectionsMenuItem";
        public const string TilingCorrectionsMenuItem = "TemSettingsOptionsMenuItemsIdentifiersTilingCorrectionsMenuItem";
        public const string DefaultAutoFunctionsTemplatesMenuItem = "TemSettingsOptionsMenuItemsIdentifiersDefaultAutoFunctionsTemplatesMenuItem";
        public const string AutomaticHistogramStretchingMenuItem = "TemSettingsOptionsMenuItemsIdentifiersAutomaticHistogramStretchingMenuItem";
    }
}
