// Added: the data that the activities of a tomography acquisition share, written from its callers.
using System.Collections.Generic;
using Applications.SciencesAppsShared.Types.AtlasAlignment;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Applications.Tomography.Tasks.Manual;
using Applications.Tomography.Tasks.TemplateAreas;
using Applications.Tomography.BusinessLogic.LowDoseBusinessLogic;
using Rendario.Drawing;

namespace Applications.Tomography.Tasks.Data
{
    /// <summary>
    /// Activities share state through this. ConvertMetadataActivity, for example, reads the last
    /// tilt image, the output settings, the tilt scheme and the sequencer settings from it, and it
    /// writes the prior record dose back. A later activity that holds the same instance then sees
    /// that value.
    /// </summary>
    public interface ITomoActivityData : ITomoSequencerData
    {
        ISessionParameters SessionParameters { get; }
        IBatchParameters BatchParameters { get; }
        IBackupParameters BackupParameters { get; }
        IOffloadingData OffloadingData { get; }
        /// <summary>
        /// Holds the images of the last tilt for each area. ConvertMetadataActivity reads the main
        /// image at CurrentAreaIndex from it.
        /// </summary>
        ILastTiltData LastTiltData { get; }
        IEdsParameters EdsParameters { get; }
        ITileSetParameters TileSetParameters { get; }
        IHolderCalibrationParameters HolderCalibrationParameters { get; }
        IAcquisitionParameters AcquisitionParameters { get; }
        ICorrectionParameters CorrectionParameters { get; }
        IDoseParameters DoseParameters { get; }
        IDynamicFocusParameters DynamicFocusParameters { get; }
        IHelicalTomoParameters HelicalTomoParameters { get; }
        Applications.Tomography.Tasks.Data.IDriftStabilizationIntermediateImage DriftStabilizationIntermediateImage { get; }
        IHolderPredictionParameters HolderPredictionParameters { get; }
        IOutputParameters OutputParameters { get; }
        IPositionData PositionData { get; }
        IFocusData FocusData { get; }
        ITrackingData TrackingData { get; }
        IManualControl ManualControl { get; }
        IManualInterrupts ManualInterrupts { get; }
        ITomoActivityCommands TomoActivityCommands { get; }
        /// <summary>
        /// ConvertMetadataActivity reads this with a null-conditional, so it may be null there. In
        /// that case ConvertMetadataTask gets a null MicroscopeSettingsService, and the activity
        /// does not throw.
        /// </summary>
        ITomoSequencerSettings TomoSequencerSettings { get; }
        ISwitchOffEmissionData SwitchOffEmission { get; }
        IFlashingData FlashingData { get; }

        /// <summary>
        /// This is typed as the valves themselves, not as a task, so its users close the valves
        /// through IColumnValves.Close.
        /// </summary>
        IColumnValves CloseColumnValves { get; }
        /// <summary>
        /// ConvertMetadataActivity passes this unchecked to LastTiltData.GetMainImage as the area
        /// index. It therefore has to name an area that LastTiltData was initialized for.
        /// </summary>
        int CurrentAreaIndex { get; set; }
        SizeD ExposureReferenceShiftBuffer { get; set; }
        IAlignmentTransformation CurrentAlignmentTransformation { get; set; }
    }

    public interface IAcquisitionParameters
    {
        bool IsTiltSeriesSuccessful { get; set; }
    }

    public interface ICorrectionParameters
    {
        bool AutoZeroLossAdjust { get; }
        Applications.Tomography.Datamodel.HolderCalibration.IHolderPredictions HolderPredictions { get; }
    }

    public interface IDoseParameters
    {
        AdjustExposureTimeType AdjustExposureTimeType { get; }
        IDistributeDose DistributeDose { get; }
        IDoseFactor DoseFactor { get; }
        double ExposureTimeAdjustFactor { get; set; }
        double IntensityRatio { get; set; }
    }

    public interface IDistributeDose
    {
        bool DistributeDoseEnabled { get; }
        double DistributeDoseFactor { get; }
    }

    public interface IDoseFactor
    {
        double IntensityRatioAtMaximumAngle { get; set; }
        double IntensityRatioAtMinimumAngle { get; set; }
    }

    public interface IDynamicFocusParameters
    {
        bool UseDynamicFocus { get; }
        double GetDynamicFocusFactor(Rendario.SharedObjects.Optics optics);
    }

    public interface IHelicalTomoParameters
    {
        double Overlap { get; }
        double ShiftFractionBetweenAngles { get; }
        IRodDirectionHelper RodDirectionHelper { get; }
        void ReportParameters(string reportFileName);
    }

    public interface IRodDirectionHelper
    {
        /// <summary>The unit vector of the rod's direction in the stage's X-Y plane, as seen at the given stage tilt angle.</summary>
        System.Drawing.SizeF GetProjectedRodDirectionReferenceVector(double tiltAngle);
    }

    public interface IHolderPredictionParameters
    {
        double OriginalFocusFactor { get; set; }
    }

    public interface IOutputParameters
    {
        /// <summary>
        /// Unlike OutputFileNameBase, this is settable. ConvertMetadataActivity hands
        /// OutputFileNameBase and GetFileDirectory() to ConvertMetadataTask.
        /// </summary>
        string OutputFileName { get; set; }
        string OutputFileNameBase { get; }
        /// <summary>The content of the series' mdoc file, and the dose of the series before its next image.</summary>
        Applications.Tomography.Datamodel.Mdoc.IMdocContent MdocMetadata { get; }
        /// <summary>
        /// ConvertMetadataActivity passes this value into ConvertMetadataTask and then stores the
        /// task's value back here. Each conversion therefore starts from the dose the previous one
        /// left. Without that write-back, every tilt would start from the same value.
        /// </summary>
        double PriorRecordDose { get; set; }
        string GetFileDirectory();
        string GetSessionNameForOffload();
        void SetCurrentSampleSlotId(int sampleSlotId);
    }

    public interface IPositionData
    {
        ITrackedArea TrackingArea { get; }
        IReadOnlyCollection<ITrackedArea> ExposureAreas { get; }
        ISampleArea GetSampleArea(LowDoseTemplateArea templateArea, int areaIndex);
    }

    public interface IFocusData
    {
        /// <summary>
        /// The keys are doubles, so a lookup finds an entry only when it is given exactly the
        /// double that was stored. An angle that is computed another way can miss the entry.
        /// </summary>
        Dictionary<double, double> AngleToDefocusDictionary { get; }
    }

    public interface ITrackingData
    {
        /// <summary>
        /// The same exact-key rule as in AngleToDefocusDictionary applies here.
        /// PrintAngleToImageShiftDictionary returns this map as a string.
        /// </summary>
        Dictionary<double, SizeD> AngleToImageShiftDictionary { get; }
        string PrintAngleToImageShiftDictionary();
    }

    public interface IManualControl
    {
        bool SkipPositionRequested { get; }
        void ResetSkipPosition(bool skipEnabled);
    }

    public interface IManualInterrupts
    {
        ICenterFeatureImageData CenterFeatureImageData { get; }
        IManualFocusData ManualFocusData { get; }
    }

    public interface ITomoActivityCommands
    {
        /// <summary>
        /// Both commands are IManualInterruptEvent instances, and each exposes
        /// AcquireImageRequested, the event by which the user asks for an image.
        /// </summary>
        IManualInterruptEvent CenterImageFeatureCommandData { get; }
        IManualInterruptEvent ManualFocusCommandData { get; }
    }

    public interface ITomoSequencerSettings
    {
        IMicroscopeConfigRepository MicroscopeSettingsService { get; }
        Applications.Tomography.Tasks.Data.IAutoFunctionParametersSetting AutoFunctionParameters { get; }
        Applications.Tomography.Tasks.Data.IMeasureShiftSettingsCalculator MeasureShiftSettingsCalculator { get; }
    }

    public interface ISwitchOffEmissionData
    {
        bool SwitchOffEmission { get; }
    }

    public interface IFlashingData
    {
    }
}
