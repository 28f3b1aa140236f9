// Added: the data of one acquisition that the program hands to every activity builder; each part is set by the
// step that owns it (session set-up, tilt scheme, batch positions) and read by the activities.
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
    /// Holds nothing but auto-properties, with no checks and no logic, so anyone holding the object
    /// can read or replace any part at any time; a part that nothing has set reads as null, and
    /// CurrentAreaIndex reads as 0.
    /// </summary>
    public class TomoActivityData : ITomoActivityData
    {
        public ISessionParameters SessionParameters { get; set; }
        public ITiltSchemeParameters TiltSchemeParameters { get; set; }
        public IBatchParameters BatchParameters { get; set; }
        public IBackupParameters BackupParameters { get; set; }
        public IOffloadingData OffloadingData { get; set; }
        /// <summary>
        /// When this holds a LastTiltData, one of its Initialize methods must run before any
        /// per-area call, because its arrays start empty and even index 0 throws
        /// IndexOutOfRangeException until then.
        /// </summary>
        public ILastTiltData LastTiltData { get; set; }
        public IEdsParameters EdsParameters { get; set; }
        public ITileSetParameters TileSetParameters { get; set; }
        public IHolderCalibrationParameters HolderCalibrationParameters { get; set; }
        public IAcquisitionParameters AcquisitionParameters { get; set; }
        public ICorrectionParameters CorrectionParameters { get; set; }
        public IDoseParameters DoseParameters { get; set; }
        public IDynamicFocusParameters DynamicFocusParameters { get; set; }
        public IHelicalTomoParameters HelicalTomoParameters { get; set; }
        public IDriftStabilizationIntermediateImage DriftStabilizationIntermediateImage { get; set; }
        public IHolderPredictionParameters HolderPredictionParameters { get; set; }
        /// <summary>
        /// An OutputParameters placed here always has a folder, since its constructor throws
        /// ArgumentNullException for a null one.
        /// </summary>
        public IOutputParameters OutputParameters { get; set; }
        public IPositionData PositionData { get; set; }
        public IFocusData FocusData { get; set; }
        public ITrackingData TrackingData { get; set; }
        public IManualControl ManualControl { get; set; }
        public IManualInterrupts ManualInterrupts { get; set; }
        public ITomoActivityCommands TomoActivityCommands { get; set; }
        public ITomoSequencerSettings TomoSequencerSettings { get; set; }
        public ISwitchOffEmissionData SwitchOffEmission { get; set; }
        public IFlashingData FlashingData { get; set; }
        public IColumnValves CloseColumnValves { get; set; }
        /// <summary>
        /// When used as an area index with LastTiltData, it must stay below the number of areas
        /// given to the last Initialize call: a helical position of 3 areas takes 0 to 2.
        /// </summary>
        public int CurrentAreaIndex { get; set; }
        public SizeD ExposureReferenceShiftBuffer { get; set; }
        public IAlignmentTransformation CurrentAlignmentTransformation { get; set; }
    }
}
