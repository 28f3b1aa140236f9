namespace Maps.AutomationIdentifiers.Plugins.Xps
{
    /// <summary>
    /// Identifiers for XPS plugin UI available in Automation.
    /// </summary>
    public static class XpsIdentifiers
    {
        /// <summary>
        /// Id for the XpsDataControl.
        /// </summary>
        public const string XpsDataControl = "SemXpsIdentifiersXpsDataControl";

        /// <summary>
        /// Id for the LineScanControl.
        /// </summary>
        public const string LineScanControl = "SemXpsIdentifiersLineScanControl";

        /// <summary>
        /// Id for the SnapMapControl.
        /// </summary>
        public const string SnapMapControl = "SemXpsIdentifiersSnapMapControl";

        /// <summary>
        /// Id for the XpsDataNameTextBox.
        /// </summary>
        public const string XpsDataNameTextBox = "MapsUIXpsIdentifiersXpsDataNameTextBox";

        /// <summary>
        /// Id for the XpsDataNotesTextBox.
        /// </summary>
        public const string XpsDataNotesTextBox = "MapsUIXpsIdentifiersXpsDataNotesTextBox";

        /// <summary>
        /// Id for the XpsDataColor.
        /// </summary>
        public const string XpsDataColor = "MapsUIXpsIdentifiersXpsDataColor";

        /// <summary>
        /// Id for the XpsDataStageXValueLabel.
        /// </summary>
        public const string XpsDataStageXValueLabel = "MapsUIXpsIdentifiersXpsDataStageXValueLabel";

        /// <summary>
        /// Id for the XpsDataStageYValueLabel.
        /// </summary>
        public const string XpsDataStageYValueLabel = "MapsUIXpsIdentifiersXpsDataStageYValueLabel";

        /// <summary>
        /// Id for the XpsDataTechniqueLabel.
        /// </summary>
        public const string XpsDataTechniqueLabel = "MapsUIXpsIdentifiersXpsDataTechniqueLabel";

        /// <summary>
        /// Id for the XpsDataSpectra.
        /// </summary>
        public const string XpsDataSpectra = "MapsUIXpsIdentifiersXpsDataSpectra";

        /// <summary>
        /// Id for the XpsDataPeakTableButton.
        /// </summary>
        public const string XpsDataPeakTableButton = "MapsUIXpsIdentifiersXpsDataPeakTableButton";

        /// <summary>
        /// Id for the XpsDataVgpButton.
        /// </summary>
        public const string XpsDataVgpButton = "MapsUIXpsIdentifiersXpsDataVgpButton";

        /// <summary>
        /// Id for the XpsDataSpectrumImageButton.
        /// </summary>
        public const string XpsDataSpectrumImageButton = "MapsUIXpsIdentifiersXpsDataSpectrumImageButton";

        /// <summary>
        /// Id for the XpsDataSpectrumChartButton.
        /// </summary>
        public const string XpsDataSpectrumChartButton = "MapsUIXpsIdentifiersXpsDataSpectrumChartButton";

        /// <summary>
        /// Id for the LineScanNameTextBox.
        /// </summary>
        public const string LineScanNameTextBox = "MapsUIXpsIdentifiersLineScanNameTextBox";

        /// <summary>
        /// Id for the LineScanNotesTextBox.
        /// </summary>
        public const string LineScanNotesTextBox = "MapsUIXpsIdentifiersLineScanNotesTextBox";

        /// <summary>
        /// Id for the LineScanColor.
        /// </summary>
        public const string LineScanColor = "MapsUIXpsIdentifiersLineScanColor";

        /// <summary>
        /// Id for the LineScanStageXValueLabel.
        /// </summary>
        public const string LineScanStageXValueLabel = "MapsUIXpsIdentifiersLineScanStageXValueLabel";

        /// <summary>
        /// Id for the LineScanStageYValueLabel.
        /// </summary>
        public const string LineScanStageYValueLabel = "MapsUIXpsIdentifiersLineScanStageYValueLabel";

        /// <summary>
        /// Id for the LineScanTechniqueLabel.
        /// </summary>
        public const string LineScanTechniqueLabel = "MapsUIXpsIdentifiersLineScanTechniqueLabel";

        /// <summary>
        /// Id for the LineScanSpectra.
        /// </summary>
        public const string LineScanSpectra = "MapsUIXpsIdentifiersLineScanSpectra";

        /// <summary>
        /// Id for the LineScanProfiles.
        /// </summary>
        public const string LineScanProfiles = "MapsUIXpsIdentifiersLineScanProfiles";

        /// <summary>
        /// Id for the LineScanPeakTableButton.
        /// </summary>
        public const string LineScanPeakTableButton = "MapsUIXpsIdentifiersLineScanPeakTableButton";

        /// <summary>
        /// Id for the LineScanVgpButton.
        /// </summary>
        public const string LineScanVgpButton = "MapsUIXpsIdentifiersLineScanVgpButton";

        /// <summary>
        /// Id for the LineScanSpectrumImageButton.
        /// </summary>
        public const string LineScanSpectrumImageButton = "MapsUIXpsIdentifiersLineScanSpectrumImageButton";

        /// <summary>
        /// Id for the LineScanSpectrumChartButton.
        /// </summary>
        public const string LineScanSpectrumChartButton = "MapsUIXpsIdentifiersLineScanSpectrumChartButton";

        /// <summary>
        /// Id for the LineScanProfileImageButton.
        /// </summary>
        public const string LineScanProfileImageButton = "MapsUIXpsIdentifiersLineScanProfileImageButton";

        /// <summary>
        /// Id for the LineScanProfileChartButton.
        /// </summary>
        public const string LineScanProfileChartButton = "MapsUIXpsIdentifiersLineScanProfileChartButton";

        /// <summary>
        /// Id for the SnapMapTechniqueLabel.
        /// </summary>
        public const string SnapMapTechniqueLabel = "MapsUIXpsIdentifiersSnapMapTechniqueLabel";

        /// <summary>
        /// Id for the SnapMapVgpButton.
        /// </summary>
        public const string SnapMapVgpButton = "MapsUIXpsIdentifiersSnapMapVgpButton";

        /// <summary>
        /// Id for the XpsDataMagnifiedControl.
        /// </summary>
        public const string XpsDataMagnifiedControl = "MapsUIXpsIdentifiersXpsDataMagnifiedControl";
    }
}
