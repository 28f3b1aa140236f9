/*
 * Defines identifier strings for the TEM acquisition settings elements, whose values all start
 * with "TemSettingsAcquisitionSettingsIdentifiers" and end with the member name. The constants run
 * in three blocks, TEM, STEM and EFTEM. The EFTEM block mirrors the TEM block, with an Eftem
 * marker inserted into each name. The STEM block swaps the TEM focus fields for step, dwell and
 * coarse search fields and has no image filtering check box. Only the TEM and STEM blocks have a
 * tab value.
 */
namespace Maps.AutomationIdentifiers.Plugins.Tem.Settings
{
    public static class AcquisitionSettingsIdentifiers
    {
        public const string AcquisitionSettingsControl = "TemSettingsAcquisitionSettingsIdentifiersAcquisitionSettingsControl";

        /// <summary>
        /// Starts the TEM block; its members carry no mode marker, unlike the STEM and EFTEM ones
        /// below.
        /// </summary>
        public const string TemTab = "TemSettingsAcquisitionSettingsIdentifiersTemTab";

        public const string DefaultTemplateEucentricHeightComboBox = "TemSettingsAcquisitionSettingsIdentifiersDefaultTemplateEucentricHeightComboBox";

        public const string DefaultTemplateFocusComboBox = "TemSettingsAcquisitionSettingsIdentifiersDefaultTemplateFocusComboBox";

        /// <summary>
        /// Eucentric height fields come first, then the focus fields from DesiredDefocus on. The
        /// EFTEM block repeats this order.
        /// </summary>
        public const string FinalStageAngleTextBox = "TemSettingsAcquisitionSettingsIdentifiersFinalStageAngleTextBox";
        public const string MaxZHeightTextBox = "TemSettingsAcquisitionSettingsIdentifiersMaxZHeightTextBox";
        public const string UseImageFilteringEucHeightCheckBox = "TemSettingsAcquisitionSettingsIdentifiersUseImageFilteringEucHeightCheckBox";

        public const string DesiredDefocusTextBox = "TemSettingsAcquisitionSettingsIdentifiersDesiredDefocusTextBox";
        public const string IterateToTextBox = "TemSettingsAcquisitionSettingsIdentifiersIterateToTextBox";
        public const string FocusMethodComboBox = "TemSettingsAcquisitionSettingsIdentifiersFocusMethodComboBox";
        public const string UseAutoStigmateCheckBox = "TemSettingsAcquisitionSettingsIdentifiersUseAutoStigmateCheckBox";
        public const string UseThreeImageMethodCheckBox = "TemSettingsAcquisitionSettingsIdentifiersUseThreeImageMethodCheckBox";
        public const string UseImageFilteringFocusCheckBox = "TemSettingsAcquisitionSettingsIdentifiersUseImageFilteringFocusCheckBox";

        /// <summary>
        /// STEM tab value; the template and stage fields after it carry a Stem marker.
        /// </summary>
        public const string StemTab = "TemSettingsAcquisitionSettingsIdentifiersStemTab";

        public const string DefaultTemplateEucentricHeightStemComboBox = "TemSettingsAcquisitionSettingsIdentifiersDefaultTemplateEucentricHeightStemComboBox";

        public const string DefaultTemplateFocusStemComboBox = "TemSettingsAcquisitionSettingsIdentifiersDefaultTemplateFocusStemComboBox";

        public const string FinalStageAngleStemTextBox = "TemSettingsAcquisitionSettingsIdentifiersFinalStageAngleStemTextBox";
        public const string MaxZHeightStemTextBox = "TemSettingsAcquisitionSettingsIdentifiersMaxZHeightStemTextBox";

        /// <summary>
        /// These four text boxes and the check box carry no Stem marker even though they sit in the
        /// STEM block. AutoFunctionsStemIdentifiers has members with the same names but different
        /// values, so the two cannot be swapped.
        /// </summary>
        public const string CoarseStepTextBox = "TemSettingsAcquisitionSettingsIdentifiersCoarseStepTextBox";
        public const string FineStepTextBox = "TemSettingsAcquisitionSettingsIdentifiersFineStepTextBox";
        public const string NumberOfStepsTextBox = "TemSettingsAcquisitionSettingsIdentifiersNumberOfStepsTextBox";
        public const string DwellTimeTextBox = "TemSettingsAcquisitionSettingsIdentifiersDwellTimeTextBox";
        public const string IncludeCoarseSearchCheckBox = "TemSettingsAcquisitionSettingsIdentifiersIncludeCoarseSearchCheckBox";

        /// <summary>
        /// EFTEM entries follow directly with no tab value of their own. Each name takes an Eftem
        /// marker just before its control kind, as in DefaultTemplateEucentricHeightEftemComboBox.
        /// </summary>
        public const string DefaultTemplateEucentricHeightEftemComboBox = "TemSettingsAcquisitionSettingsIdentifiersDefaultTemplateEucentricHeightEftemComboBox";

        public const string DefaultTemplateFocusEftemComboBox = "TemSettingsAcquisitionSettingsIdentifiersDefaultTemplateFocusEftemComboBox";

        public const string FinalStageAngleEftemTextBox = "TemSettingsAcquisitionSettingsIdentifiersFinalStageAngleEftemTextBox";
        public const string MaxZHeightEftemTextBox = "TemSettingsAcquisitionSettingsIdentifiersMaxZHeightEftemTextBox";
        public const string UseImageFilteringEucHeightEftemCheckBox = "TemSettingsAcquisitionSettingsIdentifiersUseImageFilteringEucHeightEftemCheckBox";

        public const string DesiredDefocusEftemTextBox = "TemSettingsAcquisitionSettingsIdentifiersDesiredDefocusEftemTextBox";
        public const string IterateToEftemTextBox = "TemSettingsAcquisitionSettingsIdentifiersIterateToEftemTextBox";
        public const string FocusMethodEftemComboBox = "TemSettingsAcquisitionSettingsIdentifiersFocusMethodEftemComboBox";
        public const string UseAutoStigmateEftemCheckBox = "TemSettingsAcquisitionSettingsIdentifiersUseAutoStigmateEftemCheckBox";
        public const string UseThreeImageMethodEftemCheckBox = "TemSettingsAcquisitionSettingsIdentifiersUseThreeImageMethodEftemCheckBox";
        public const string UseImageFilteringFocusEftemCheckBox = "TemSettingsAcquisitionSettingsIdentifiersUseImageFilteringFocusEftemCheckBox";
    }
}
