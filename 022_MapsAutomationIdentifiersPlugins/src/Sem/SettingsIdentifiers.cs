/*
 * Groups fixed identifier strings for SEM settings elements as compile-time constants, so nothing
 * here runs and the only behaviour is the text each constant holds. Each value is "Sem" plus the
 * class name plus the member name, with some ending in {0}. That prefix keeps a value apart from
 * same-named members elsewhere, such as TileSetIdentifiers.FramesTextBox. Being const, every value
 * is copied into calling assemblies at compile time, so changing one takes effect only once those
 * callers are rebuilt.
 */
namespace Maps.AutomationIdentifiers.Plugins.Sem
{
    public static class SettingsIdentifiers
    {
        public const string ImageGrabControl = "SemSettingsIdentifiersImageGrabControl";
        /// <summary>
        /// The {0} slot must be filled before matching, for example
        /// string.Format(ResolutionsComboBox, 2) gives SemSettingsIdentifiersResolutionsComboBox2.
        /// Left unformatted, the literal {0} stays in the text. The dwell and frames values below
        /// work the same way.
        /// </summary>
        public const string ResolutionsComboBox = "SemSettingsIdentifiersResolutionsComboBox{0}";
        public const string DwellTextBox = "SemSettingsIdentifiersDwellTextBox{0}";
        public const string FramesTextBox = "SemSettingsIdentifiersFramesTextBox{0}";

        public const string MicroscopeControl = "SemSettingsIdentifiersMicroscopeControl";

        public const string CriticalTimeCheckbox = "SemSettingsIdentifiersCriticalTimeCheckbox";
        public const string CriticalTimeTextBox = "SemSettingsIdentifiersCriticalTimeTextBox";
        public const string UseDegaussCheckBox = "SemSettingsIdentifiersUseDegaussCheckBox";
        public const string OpticsDelayTextBox = "SemSettingsIdentifiersOpticsDelayTextBox";
        public const string StageDelayTextBox = "SemSettingsIdentifiersStageDelayTextBox";
        public const string ClearButton = "SemSettingsIdentifiersClearButton";
        public const string NavCamAlignmentButton = "SemSettingsIdentifiersNavCamAlignmentButton";
        public const string DoorMountedCheckBox = "SemSettingsIdentifiersDoorMountedCheckBox";
        public const string FromToMicroscopeCheckBox = "SemSettingsIdentifiersFromToMicroscopeCheckBox";
        public const string ElectronBeamWakeUpTimeTextBox = "SemSettingsIdentifiersElectronBeamWakeUpTimeTextBox";

        public const string TilePreviewControl = "SemSettingsIdentifiersTilePreviewControl";
    }
}
