/*
 * Makes sure the sample slot of the queued tile set is on the stage, loading it if needed. If the
 * slot is already on the stage, Execute only records the slot and the current atlas alignment in
 * the shared activity data. Otherwise it checks that the slot can be loaded, shows the slot's
 * atlas image as the overview, and loads the cartridge synchronously. It then requires the slot to
 * be on the stage and the alignment timestamp to have changed before opening the column valves and
 * recording the result. Each failed check throws TaskFailedException.
 */
using System;
using Applications.SciencesAppsShared.GridAtlas.BussinessLogic.AtlasImport;
using Applications.SciencesAppsShared.GridAtlas.BussinessLogic.Interfaces;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Interfaces;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.TileSet
{
    public class EnsureTileSetSampleActivity : ITask
    {
        private readonly ITomoActivityData _tomoActivityData;
        private readonly IMicroscopeService _microscopeService;
        private readonly ISampleLoaderStatusService _sampleLoaderStatusService;
        private readonly IScreeningSlotAcquisitionService _screeningService;
        private readonly IAtlasImportService _atlasImportService;

        private ITileSetParameters TileSetParameters => _tomoActivityData.TileSetParameters;

        public EnsureTileSetSampleActivity(ITomoActivityData tomoActivityData,
                IMicroscopeService microscopeService,
                ISampleLoaderStatusService sampleLoaderStatusService,
                IScreeningSlotAcquisitionService screeningService,
                IAtlasImportService atlasImportService)
        {
            // All five dependencies are required; a null argument throws at construction rather
            // than during Execute.
            _tomoActivityData = tomoActivityData ?? throw new ArgumentNullException(nameof(tomoActivityData));
            _microscopeService = microscopeService ?? throw new ArgumentNullException(nameof(microscopeService));
            _sampleLoaderStatusService = sampleLoaderStatusService ?? throw new ArgumentNullException(nameof(sampleLoaderStatusService));
            _screeningService = screeningService ?? throw new ArgumentNullException(nameof(screeningService));
            _atlasImportService = atlasImportService ?? throw new ArgumentNullException(nameof(atlasImportService));
        }

        public void Execute()
        {
            var queuedTileSet = TileSetParameters.CurrentItem;
            if (queuedTileSet.SampleSlotId == null)
                throw new TaskFailedException("Atlas slot is not defined for queued tile set.");
            // Because of the null check above, this always yields the slot number.
            int atlasSlotId = queuedTileSet.SampleSlotId.GetValueOrDefault();

            if (atlasSlotId == _sampleLoaderStatusService.SlotCartridgeOnStage)
            {
                // This path has no load, overview image or valve step, because the atlas already
                // on the stage supplies the alignment.
                UpdateActivityData(atlasSlotId, _atlasImportService.CurrentAtlas.Item1.AtlasAlignmentTransformation);
                return;
            }
            else
            {
                if(!_screeningService.CanSlotBeLoaded(atlasSlotId))
                    throw new TaskFailedException("Atlas slot cannot be loaded.");
                var atlasAndId = _atlasImportService.GetAtlasAndId(atlasSlotId);
                var atlas = atlasAndId.Item1;
                TileSetParameters.OverviewImage.SetData(atlas.GetImage(), "Atlas image");

                // Captured before loading so that the check after loading can tell whether
                // realignment produced a new transformation.
                var alignmentTimestamp = atlas.AtlasAlignmentTransformation?.TimeStamp;
                _microscopeService.SetAutomaticAvoidVibration(false);
                // Blocks until the asynchronous cartridge load finishes.
                _screeningService.LoadCartridgeAsync(atlasSlotId).GetAwaiter().GetResult();
                if(atlasSlotId != _sampleLoaderStatusService.SlotCartridgeOnStage)
                    throw new TaskFailedException("Atlas loading failed");

                var updatedAtlas = _atlasImportService.CurrentAtlas.Item1;
                // Fails when the new timestamp is missing or equal to the captured one; for
                // example, timestamp T before and T after means no realignment happened.
                if(!(updatedAtlas.AtlasAlignmentTransformation?.TimeStamp is DateTime updatedTimestamp) || updatedTimestamp == alignmentTimestamp)
                    throw new TaskFailedException("Atlas realignment did not succeed.");
                // The valves are opened only when they are not already open.
                if(OmpFactory.Instrument.Vacuum.ColumnValvesState != ValveState.Open) OmpFactory.Instrument.Vacuum.OpenColumnValves();
                UpdateActivityData(atlasSlotId, updatedAtlas.AtlasAlignmentTransformation);
            }
        }

        /// <summary>
        /// Both branches end here, writing the slot id into the output parameters and the alignment
        /// into the activity data.
        /// </summary>
        private void UpdateActivityData(int sampleSlotId, Applications.SciencesAppsShared.Types.AtlasAlignment.IAlignmentTransformation alignmentTransformation)
        {
            _tomoActivityData.OutputParameters.SetCurrentSampleSlotId(sampleSlotId);
            _tomoActivityData.CurrentAlignmentTransformation = alignmentTransformation;
        }
    }
}
