namespace Maps.AutomationIdentifiers.Plugins.Tomography
{
    /// <summary>
    /// Identifiers for Tomography plugin controls available for Automation.
    /// </summary>
    public static class TomographyIdentifiers
    {
        /// <summary>
        /// Id for the TomographyMenuItem.
        /// </summary>
        public const string TomographyMenuItem = "TomographyTomographyIdentifiersTomographyMenuItem";

        /// <summary>
        /// Id for the ImportTomographyPresetsMenuItem.
        /// </summary>
        public const string ImportTomographyPresetsMenuItem = "TomographyTomographyIdentifiersImportTomographyPresetsMenuItem";

        /// <summary>
        /// Id for the ImportTomographyTilingCorrectionsMenuItem.
        /// </summary>
        public const string ImportTomographyTilingCorrectionsMenuItem = "TomographyTomographyIdentifiersImportTomographyTilingCorrectionsMenuItem";

        /// <summary>
        /// Id for the ImportTomographyBatchPositionsMenuItem.
        /// </summary>
        public const string ImportTomographyBatchPositionsMenuItem = "TomographyTomographyIdentifiersImportTomographyBatchPositionsMenuItem";

        /// <summary>
        /// Id for the BatchPositionLayerGroupControl.
        /// </summary>
        public const string BatchPositionLayerGroupControl = "TomographyTomographyIdentifiersBatchPositionLayerGroupControl";

        /// <summary>
        /// Id for the CommentValueLabel.
        /// </summary>
        public const string CommentValueLabel = "TomographyTomographyIdentifiersCommentValueLabel";

        /// <summary>
        /// Id for the DefocusValueLabel.
        /// </summary>
        public const string DefocusValueLabel = "TomographyTomographyIdentifiersDefocusValueLabel";

        /// <summary>
        /// Id for the DefocusValueRangeLabel.
        /// </summary>
        public const string DefocusValueRangeLabel = "TomographyTomographyIdentifiersDefocusValueRangeLabel";

        /// <summary>
        /// Id for the StatusValueLabel.
        /// </summary>
        public const string StatusValueLabel = "TomographyTomographyIdentifiersStatusValueLabel";

        /// <summary>
        /// Id for the InstrumentModeValueLabel.
        /// </summary>
        public const string InstrumentModeValueLabel = "TomographyTomographyIdentifiersInstrumentModeValueLabel";

        /// <summary>
        /// Id for the LowDoseCheckBox.
        /// </summary>
        public const string LowDoseCheckBox = "TomographyTomographyIdentifiersLowDoseCheckBox";

        /// <summary>
        /// Id for the UsePhasePlateCheckBox.
        /// </summary>
        public const string UsePhasePlateCheckBox = "TomographyTomographyIdentifiersUsePhasePlateCheckBox";

        /// <summary>
        /// Id for the StageXValueLabel.
        /// </summary>
        public const string StageXValueLabel = "TomographyTomographyIdentifiersStageXValueLabel";

        /// <summary>
        /// Id for the StageYValueLabel.
        /// </summary>
        public const string StageYValueLabel = "TomographyTomographyIdentifiersStageYValueLabel";

        /// <summary>
        /// Id for the StageZValueLabel.
        /// </summary>
        public const string StageZValueLabel = "TomographyTomographyIdentifiersStageZValueLabel";

        /// <summary>
        /// Id for the StageZCheckBox.
        /// </summary>
        public const string StageZCheckBox = "TomographyTomographyIdentifiersStageZCheckBox";

        /// <summary>
        /// Id for the StageAlphaValueLabel.
        /// </summary>
        public const string StageAlphaValueLabel = "TomographyTomographyIdentifiersStageAlphaValueLabel";

        /// <summary>
        /// Id for the StageAlphaCheckBox.
        /// </summary>
        public const string StageAlphaCheckBox = "TomographyTomographyIdentifiersStageAlphaCheckBox";

        /// <summary>
        /// Id for the DriveToButton.
        /// </summary>
        public const string DriveToButton = "TomographyTomographyIdentifiersDriveToButton";

        /// <summary>
        /// Id for the BatchPositionAreaAnnotationControl.
        /// </summary>
        public const string BatchPositionAreaAnnotationControl = "TomographyTomographyIdentifiersBatchPositionAreaAnnotationControl";

        /// <summary>
        /// Id for the AreaDefocusValueLabel.
        /// </summary>
        public const string AreaDefocusValueLabel = "TomographyTomographyIdentifiersAreaDefocusValueLabel";

        /// <summary>
        /// Id for the AreaStageXValueLabel.
        /// </summary>
        public const string AreaStageXValueLabel = "TomographyTomographyIdentifiersAreaStageXValueLabel";

        /// <summary>
        /// Id for the AreaStageYValueLabel.
        /// </summary>
        public const string AreaStageYValueLabel = "TomographyTomographyIdentifiersAreaStageYValueLabel";

        /// <summary>
        /// Id for the AreaStageZValueLabel.
        /// </summary>
        public const string AreaStageZValueLabel = "TomographyTomographyIdentifiersAreaStageZValueLabel";

        /// <summary>
        /// Id for the AreaStageZCheckBox.
        /// </summary>
        public const string AreaStageZCheckBox = "TomographyTomographyIdentifiersAreaStageZCheckBox";

        /// <summary>
        /// Id for the AreaStageAlphaValueLabel.
        /// </summary>
        public const string AreaStageAlphaValueLabel = "TomographyTomographyIdentifiersAreaStageAlphaValueLabel";

        /// <summary>
        /// Id for the AreaStageAlphaCheckBox.
        /// </summary>
        public const string AreaStageAlphaCheckBox = "TomographyTomographyIdentifiersAreaStageAlphaCheckBox";

        /// <summary>
        /// Id for the AreaDriveToButton.
        /// </summary>
        public const string AreaDriveToButton = "TomographyTomographyIdentifiersAreaDriveToButton";
    }
}
