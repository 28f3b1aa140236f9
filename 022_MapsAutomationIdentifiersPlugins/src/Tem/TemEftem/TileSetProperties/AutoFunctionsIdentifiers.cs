/*
 * Lists identifier strings for the TEM/EFTEM autofocus settings view, each "TemTemEftem" plus the
 * class and member names. Its focus fields share names with the TEM block of
 * AcquisitionSettingsIdentifiers but hold different text. Its image filtering check box name also
 * adds For.
 */
namespace Maps.AutomationIdentifiers.Plugins.Tem.TemEftem.TileSetProperties
{
    public static class AutoFunctionsIdentifiers
    {
        public const string AutoFocusSettingsView = "TemTemEftemAutoFunctionsIdentifiersAutoFocusSettingsView";
        public const string DesiredDefocusTextBox = "TemTemEftemAutoFunctionsIdentifiersDesiredDefocusTextBox";
        public const string IterateToTextBox = "TemTemEftemAutoFunctionsIdentifiersIterateToTextBox";
        public const string FocusMethodComboBox = "TemTemEftemAutoFunctionsIdentifiersFocusMethodComboBox";
        public const string UseAutoStigmateCheckBox = "TemTemEftemAutoFunctionsIdentifiersUseAutoStigmateCheckBox";
        public const string UseThreeImageMethodCheckBox = "TemTemEftemAutoFunctionsIdentifiersUseThreeImageMethodCheckBox";
        public const string UseImageFilteringForFocusCheckBox = "TemTemEftemAutoFunctionsIdentifiersUseImageFilteringForFocusCheckBox";
        public const string ResetAutoFocusButton = "TemTemEftemAutoFunctionsIdentifiersResetAutoFocusButton";
    }
}
