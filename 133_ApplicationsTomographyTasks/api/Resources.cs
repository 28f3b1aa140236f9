// Added: the accessor of the assembly's strings (Resources.resx beside it), written from its callers.
using System.Globalization;
using System.Resources;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    /// Each property calls GetString anew on every read, so a change to Culture affects every later
    /// read.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Created once when the type is first used. The base name must match the manifest name of
        /// the embedded resources, or each lookup throws MissingManifestResourceException. Resource
        /// sets loaded once are cached by the ResourceManager.
        /// </summary>
        internal static ResourceManager ResourceManager { get; } =
            new ResourceManager("Applications.Tomography.Tasks.Resources", typeof(Resources).Assembly);

        /// <summary>
        /// Null by default, which makes GetString use the current thread's UI culture. Being
        /// static, a value set here applies to every thread at once.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// Each property name doubles as its lookup key. A key absent from the resources gives null
        /// rather than an exception, and a culture lacking an entry falls back to the neutral
        /// resources.
        /// </summary>
        internal static string AcquireEdsImageActivity_EdsAcquisitionFinished => ResourceManager.GetString("AcquireEdsImageActivity_EdsAcquisitionFinished", Culture);
        internal static string AcquireEdsImageActivity_EdsAcquisitionStarted => ResourceManager.GetString("AcquireEdsImageActivity_EdsAcquisitionStarted", Culture);
        internal static string AcquireEdsImageActivity_EdsNotResponded => ResourceManager.GetString("AcquireEdsImageActivity_EdsNotResponded", Culture);
        internal static string ApplyBacklashActivityIgnoreErrorMessage => ResourceManager.GetString("ApplyBacklashActivityIgnoreErrorMessage", Culture);
        internal static string AutoIntensityCalculationDone => ResourceManager.GetString("AutoIntensityCalculationDone", Culture);
        internal static string AutoZeroLossStartUpCheckErrorDescription => ResourceManager.GetString("AutoZeroLossStartUpCheckErrorDescription", Culture);
        internal static string BatchPositionAlreadyRefined => ResourceManager.GetString("BatchPositionAlreadyRefined", Culture);
        internal static string CenterImageFeatureHolderCalibrationUserRequest => ResourceManager.GetString("CenterImageFeatureHolderCalibrationUserRequest", Culture);
        internal static string CenterImageFeatureImageName => ResourceManager.GetString("CenterImageFeatureImageName", Culture);
        internal static string CenterImageFeatureUserRequest => ResourceManager.GetString("CenterImageFeatureUserRequest", Culture);
        internal static string CheckDMPStartup_NoFractions => ResourceManager.GetString("CheckDMPStartup_NoFractions", Culture);
        internal static string CheckDMPStartup_PreviousRunFailed => ResourceManager.GetString("CheckDMPStartup_PreviousRunFailed", Culture);
        /// <summary>
        /// The key string must match the resource entry exactly as spelled here. Any change on
        /// either side alone turns the result into null.
        /// </summary>
        internal static string CheckDoseSymmetricAnglesForSpecifiedRangeActivity_IncorrectDoseSymetricRange => ResourceManager.GetString("CheckDoseSymmetricAnglesForSpecifiedRangeActivity_IncorrectDoseSymetricRange", Culture);
        internal static string CheckEdsStartupStateActivity_NoQuantificationModeSelected => ResourceManager.GetString("CheckEdsStartupStateActivity_NoQuantificationModeSelected", Culture);
        internal static string CheckingColumnBuffer => ResourceManager.GetString("CheckingColumnBuffer", Culture);
        internal static string CheckingDewars => ResourceManager.GetString("CheckingDewars", Culture);
        internal static string ColumnValveClose => ResourceManager.GetString("ColumnValveClose", Culture);
        internal static string CurrentBatchPositionName => ResourceManager.GetString("CurrentBatchPositionName", Culture);
        internal static string DragDotToMarkRodDirection => ResourceManager.GetString("DragDotToMarkRodDirection", Culture);
        internal static string EmissionIsSwitchedOff => ResourceManager.GetString("EmissionIsSwitchedOff", Culture);
        internal static string FileAlreadyExistsMessage => ResourceManager.GetString("FileAlreadyExistsMessage", Culture);
        internal static string FileOverwriteMessage => ResourceManager.GetString("FileOverwriteMessage", Culture);
        internal static string HolderCalibrationFileAlreadyExistsMessage => ResourceManager.GetString("HolderCalibrationFileAlreadyExistsMessage", Culture);
        internal static string HolderCalibrationFileDoesNotExist => ResourceManager.GetString("HolderCalibrationFileDoesNotExist", Culture);
        internal static string HolderCalibrationFileLoadingMessage => ResourceManager.GetString("HolderCalibrationFileLoadingMessage", Culture);
        internal static string HolderCalibrationFileOverwriteMessage => ResourceManager.GetString("HolderCalibrationFileOverwriteMessage", Culture);
        internal static string InvalidHolderCalibration => ResourceManager.GetString("InvalidHolderCalibration", Culture);
        internal static string InvalidHolderCalibrationForDoseSymmetricGroups => ResourceManager.GetString("InvalidHolderCalibrationForDoseSymmetricGroups", Culture);
        internal static string InvalidHolderCalibrationForStartAngle => ResourceManager.GetString("InvalidHolderCalibrationForStartAngle", Culture);
        internal static string InvalidHolderCalibrationForTiltDirection => ResourceManager.GetString("InvalidHolderCalibrationForTiltDirection", Culture);
        internal static string InvalidHolderCalibrationForTiltScheme => ResourceManager.GetString("InvalidHolderCalibrationForTiltScheme", Culture);
        internal static string LowCapacitySpaceDisk => ResourceManager.GetString("LowCapacitySpaceDisk", Culture);
        internal static string ManualFocusImageName => ResourceManager.GetString("ManualFocusImageName", Culture);
        internal static string ManualFocusMessage => ResourceManager.GetString("ManualFocusMessage", Culture);
        internal static string MicroscopeSettingsCouldNotBeUpdated => ResourceManager.GetString("MicroscopeSettingsCouldNotBeUpdated", Culture);
        internal static string MoveToCustomTemplateAreaActivity_MoveByImageShift => ResourceManager.GetString("MoveToCustomTemplateAreaActivity_MoveByImageShift", Culture);
        internal static string MoveToCustomTemplateAreaActivity_MoveByStageShift => ResourceManager.GetString("MoveToCustomTemplateAreaActivity_MoveByStageShift", Culture);
        internal static string MoveToTemplateAreaActivity_MoveByImageShift => ResourceManager.GetString("MoveToTemplateAreaActivity_MoveByImageShift", Culture);
        internal static string MoveToTemplateAreaActivity_MoveByStageShift => ResourceManager.GetString("MoveToTemplateAreaActivity_MoveByStageShift", Culture);
        /// <summary>
        /// Even this file extension is looked up per culture like the other texts, so a localized
        /// resource set could give a different value.
        /// </summary>
        internal static string MrcFileExtension => ResourceManager.GetString("MrcFileExtension", Culture);
        internal static string OptimizedPositionMismatchError => ResourceManager.GetString("OptimizedPositionMismatchError", Culture);
        internal static string PhasePlateBatchComplianceCheck_PositionWithoutPhasePlate => ResourceManager.GetString("PhasePlateBatchComplianceCheck_PositionWithoutPhasePlate", Culture);
        internal static string PhasePlateNotInserted => ResourceManager.GetString("PhasePlateNotInserted", Culture);
        internal static string PhasePlateStartUpCheckPresetIncompatibilityErrorDescription => ResourceManager.GetString("PhasePlateStartUpCheckPresetIncompatibilityErrorDescription", Culture);
        internal static string PhasePlateStartUpCheckProbeModeIncompatibilityErrorDescription => ResourceManager.GetString("PhasePlateStartUpCheckProbeModeIncompatibilityErrorDescription", Culture);
        internal static string PrepareForNonVibratingStateStart => ResourceManager.GetString("PrepareForNonVibratingStateStart", Culture);
        internal static string PrepareForNonVibratingStateStop => ResourceManager.GetString("PrepareForNonVibratingStateStop", Culture);
        internal static string SearchImageCouldNotBeFoundForBatch => ResourceManager.GetString("SearchImageCouldNotBeFoundForBatch", Culture);
        internal static string SkipPositionRequested => ResourceManager.GetString("SkipPositionRequested", Culture);
        /// <summary>
        /// Renaming a property without renaming its key string keeps the old lookup. The two names
        /// are tied only by hand.
        /// </summary>
        internal static string SortingCompletedMessage => ResourceManager.GetString("SortingCompletedMessage", Culture);
        internal static string SortingErrorMessage => ResourceManager.GetString("SortingErrorMessage", Culture);
        internal static string SortingStartedMessage => ResourceManager.GetString("SortingStartedMessage", Culture);
        internal static string StageIsNotReadyMessage => ResourceManager.GetString("StageIsNotReadyMessage", Culture);
        internal static string TiltSeriesStartUpCheckDistributeDoseNotification => ResourceManager.GetString("TiltSeriesStartUpCheckDistributeDoseNotification", Culture);
        internal static string TiltSeriesStartUpCheckExposureTimeAdjustNotification => ResourceManager.GetString("TiltSeriesStartUpCheckExposureTimeAdjustNotification", Culture);
        internal static string UpdatedMicroscopeSettings => ResourceManager.GetString("UpdatedMicroscopeSettings", Culture);
        internal static string WaitAfterTiltMessage => ResourceManager.GetString("WaitAfterTiltMessage", Culture);
    }
}
