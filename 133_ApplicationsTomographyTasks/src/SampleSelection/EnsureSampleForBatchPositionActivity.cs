// Added: written from its builder and the tile set's sample check beside it (EnsureTileSetSampleActivity).
using System;
using Applications.SciencesAppsShared.GridAtlas.BussinessLogic.AtlasImport;
using Applications.SciencesAppsShared.GridAtlas.BussinessLogic.Interfaces;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Interfaces;
using Applications.SciencesAppsShared.Types.AtlasAlignment;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.SampleSelection
{
    /// <summary>
    /// In a multigrid session, makes sure the grid of the current batch position is on the stage and realigned, then
    /// records its slot and alignment for the steps that follow.
    /// </summary>
    public class EnsureSampleForBatchPositionActivity : ITask
    {
        /// <summary>
        /// Shared activity data; read for the session and the batch position, and written with the
        /// slot and alignment.
        /// </summary>
        private readonly ITomoActivityData _tomoActivityData;
        private readonly IMicroscopeService _microscopeService;
        private readonly ISampleLoaderStatusService _sampleLoaderStatusService;
        private readonly IScreeningSlotAcquisitionService _screeningService;
        private readonly IAtlasImportService _atlasImportService;

        public EnsureSampleForBatchPositionActivity(ITomoActivityData tomoActivityData,
                IMicroscopeService microscopeService,
                ISampleLoaderStatusService sampleLoaderStatusService,
                IScreeningSlotAcquisitionService screeningService,
                IAtlasImportService atlasImportService)
        {
            _tomoActivityData = tomoActivityData ?? throw new ArgumentNullException(nameof(tomoActivityData));
            _microscopeService = microscopeService ?? throw new ArgumentNullException(nameof(microscopeService));
            _sampleLoaderStatusService = sampleLoaderStatusService ?? throw new ArgumentNullException(nameof(sampleLoaderStatusService));
            _screeningService = screeningService ?? throw new ArgumentNullException(nameof(screeningService));
            _atlasImportService = atlasImportService ?? throw new ArgumentNullException(nameof(atlasImportService));
        }

        /// <summary>
        /// Does nothing outside multigrid sessions. If the slot's cartridge is already on the
        /// stage, it only records the current atlas alignment. Otherwise it loads the cartridge,
        /// then demands a new alignment before recording it. Every failure throws
        /// TaskFailedException.
        /// </summary>
        public void Execute()
        {
            if (!_tomoActivityData.SessionParameters.IsMultigridSession)
                return;
            // A batch position without a slot fails here, before anything is loaded.
            var slotId = _tomoActivityData.BatchParameters.CurrentBatchPosition.SampleSlotId
                ?? throw new TaskFailedException("Atlas slot is not defined for batch position.");

            // The cartridge is already on the stage, so there is no load and no realignment check.
            if (slotId == _sampleLoaderStatusService.SlotCartridgeOnStage)
            {
                UpdateActivityData(slotId, _atlasImportService.CurrentAtlas.Item1.AtlasAlignmentTransformation);
                return;
            }

            if (!_screeningService.CanSlotBeLoaded(slotId))
                throw new TaskFailedException("Atlas slot cannot be loaded.");
            // Taken before loading so that the post-load check can tell a new alignment from this
            // one; it is null if that slot's atlas has no alignment.
            var alignmentTimestamp = _atlasImportService.GetAtlasAndId(slotId).Item1.AtlasAlignmentTransformation?.TimeStamp;
            _microscopeService.SetAutomaticAvoidVibration(false);
            // Blocks until the asynchronous load ends.
            _screeningService.LoadCartridgeAsync(slotId).GetAwaiter().GetResult();
            // A load that returns without this slot on the stage is treated as a failure.
            if (slotId != _sampleLoaderStatusService.SlotCartridgeOnStage)
                throw new TaskFailedException("Atlas loading failed");

            var updatedAtlas = _atlasImportService.CurrentAtlas.Item1;
            // Fails if there is no alignment after loading, or if its stamp equals the pre-load
            // one. With no pre-load stamp, any stamped alignment passes.
            if (!(updatedAtlas.AtlasAlignmentTransformation?.TimeStamp is DateTime updatedTimestamp) || updatedTimestamp == alignmentTimestamp)
                throw new TaskFailedException("Atlas realignment did not succeed.");
            // Opens the column valves only if they are not already open.
            if (OmpFactory.Instrument.Vacuum.ColumnValvesState != ValveState.Open)
                OmpFactory.Instrument.Vacuum.OpenColumnValves();
            UpdateActivityData(slotId, updatedAtlas.AtlasAlignmentTransformation);
        }

        /// <summary>
        /// Both success paths end here, setting the output slot and the alignment that later steps
        /// read.
        /// </summary>
        private void UpdateActivityData(int sampleSlotId, IAlignmentTransformation alignmentTransformation)
        {
            _tomoActivityData.OutputParameters.SetCurrentSampleSlotId(sampleSlotId);
            _tomoActivityData.CurrentAlignmentTransformation = alignmentTransformation;
        }
    }
}
