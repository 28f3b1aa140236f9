/*
 * Supplies the identifier strings for the SEM tile set properties elements, each built as "Sem"
 * plus the class name plus the member name and stored as a const. Blank lines divide the constants
 * into groups, most of them beginning with a ...Control value followed by the fields listed under
 * it. None of the values carries a {0} slot, so each names exactly one element and needs no
 * formatting. Editing a value changes what callers match only after they are rebuilt, because
 * const text is compiled into them.
 */
namespace Maps.AutomationIdentifiers.Plugins.Sem
{
    public static class TileSetPropertiesIdentifiers
    {
        /// <summary>
        /// Two container values sit together here, and the group that follows has no leading
        /// control entry of its own.
        /// </summary>
        public const string AdvancedAcquisitionSettingsControl = "SemTileSetPropertiesIdentifiersAdvancedAcquisitionSettingsControl";
        public const string AcquisitionSettingsControl = "SemTileSetPropertiesIdentifiersAcquisitionSettingsControl";

        /// <summary>
        /// A check box is paired with a presets or mode combo box for each of three beam settings.
        /// Two stand-alone check boxes follow.
        /// </summary>
        public const string HighVoltageCheckBox = "SemTileSetPropertiesIdentifiersHighVoltageCheckBox";
        public const string HighVoltagePresetsComboBox = "SemTileSetPropertiesIdentifiersHighVoltagePresetsComboBox";
        public const string BeamCurrentCheckBox = "SemTileSetPropertiesIdentifiersBeamCurrentCheckBox";
        public const string BeamCurrentPresetsComboBox = "SemTileSetPropertiesIdentifiersBeamCurrentPresetsComboBox";
        public const string UseBeamModeCheckBox = "SemTileSetPropertiesIdentifiersUseBeamModeCheckBox";
        public const string BeamModeComboBox = "SemTileSetPropertiesIdentifiersBeamModeComboBox";
        public const string DriftCorrectedCheckBox = "SemTileSetPropertiesIdentifiersDriftCorrectedCheckBox";
        public const string Use16BitImagesCheckBox = "SemTileSetPropertiesIdentifiersUse16BitImagesCheckBox";

        public const string CommonAcquisitionSettingsControl = "SemTileSetPropertiesIdentifiersCommonAcquisitionSettingsControl";
        public const string LineIntegrationTextBox = "SemTileSetPropertiesIdentifiersLineIntegrationTextBox";
        public const string ScanInterlacingTextBox = "SemTileSetPropertiesIdentifiersScanInterlacingTextBox";

        /// <summary>
        /// Overlap appears twice, as OverlapX/Y and OverlapPixelX/Y. That gives four distinct
        /// values that a change must keep apart.
        /// </summary>
        public const string CommonLocationSettingsControl = "SemTileSetPropertiesIdentifiersCommonLocationSettingsControl";
        public const string OverlapXTextBox = "SemTileSetPropertiesIdentifiersOverlapXTextBox";
        public const string OverlapYTextBox = "SemTileSetPropertiesIdentifiersOverlapYTextBox";
        public const string OverlapPixelXTextBox = "SemTileSetPropertiesIdentifiersOverlapPixelXTextBox";
        public const string OverlapPixelYTextBox = "SemTileSetPropertiesIdentifiersOverlapPixelYTextBox";
        public const string StageXTextBox = "SemTileSetPropertiesIdentifiersStageXTextBox";
        public const string StageYTextBox = "SemTileSetPropertiesIdentifiersStageYTextBox";
        public const string ScanRotationTextBox = "SemTileSetPropertiesIdentifiersScanRotationTextBox";

        public const string XtAcquisitionSettingControl = "SemTileSetPropertiesIdentifiersXtAcquisitionSettingControl";
        public const string AcquisitionOrderComboBox = "SemTileSetPropertiesIdentifiersAcquisitionOrderComboBox";
        public const string TerminateByTimeTextBox = "SemTileSetPropertiesIdentifiersTerminateByTimeTextBox";

        /// <summary>
        /// Stage T and Z each pair a check box with an origin text box, while OriginR stands alone
        /// with no check box.
        /// </summary>
        public const string XtLocationSettingsControl = "SemTileSetPropertiesIdentifiersXtLocationSettingsControl";
        public const string OriginRTextBox = "SemTileSetPropertiesIdentifiersOriginRTextBox";
        public const string StageTCheckBox = "SemTileSetPropertiesIdentifiersStageTCheckBox";
        public const string OriginTTextBox = "SemTileSetPropertiesIdentifiersOriginTTextBox";
        public const string StageZCheckBox = "SemTileSetPropertiesIdentifiersStageZCheckBox";
        public const string OriginZTextBox = "SemTileSetPropertiesIdentifiersOriginZTextBox";
    }
}
