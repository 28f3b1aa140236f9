/*
 * Holds six identifier strings for TEM microscope settings fields, covering failed auto-function
 * handling, backlash and angle corrections, and beam blanker timing. Each value is "TemSettings"
 * plus the class and member names and is used without formatting.
 */
namespace Maps.AutomationIdentifiers.Plugins.Tem.Settings
{
    public static class MicroscopeSettingsIdentifiers
    {
        public const string IgnoredFailedAutoFunctionsCheckBox = "TemSettingsMicroscopeSettingsIdentifiersIgnoredFailedAutoFunctionsCheckBox";

        public const string AutoFunctionsFailedDialogTimeoutTextBox = "TemSettingsMicroscopeSettingsIdentifiersAutoFunctionsFailedDialogTimeoutTextBox";

        public const string UseBacklashCorrectionCheckBox = "TemSettingsMicroscopeSettingsIdentifiersUseBacklashCorrectionCheckBox";

        public const string StageAxisAngleCorrectionTextBox = "TemSettingsMicroscopeSettingsIdentifiersStageAxisAngleCorrectionTextBox";

        public const string StemScanOrientationCorrectionTextBox = "TemSettingsMicroscopeSettingsIdentifiersStemScanOrientationCorrectionTextBox";

        public const string BeamBlankerUnblankSettingTimeTextBox = "TemSettingsMicroscopeSettingsIdentifiersBeamBlankerUnblankSettingTimeTextBox";
    }
}
