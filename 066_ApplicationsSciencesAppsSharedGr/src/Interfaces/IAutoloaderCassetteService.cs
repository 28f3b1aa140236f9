using System;
using System.Collections.Generic;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Interfaces
{
    /// <summary>
    /// The sample loader's cassette: its slots, the slot whose cartridge is on the stage, and their
    /// changes.
    /// </summary>
    public interface IAutoloaderCassetteService
    {
        event EventHandler<IReadOnlyDictionary<int, AutoloaderSlotState>> AutoloaderCassetteSlotsUpdated;

        event EventHandler SemiAutoloaderCassetteStateUpdated;

        /// <summary>
        /// Raised with the slot whose cartridge is now on the stage, -1 when none is.
        /// </summary>
        event EventHandler<int> SlotCartridgeOnStageUpdated;

        bool GetIsAvailable();

        bool GetIsFullyAutomatedLoader();

        IReadOnlyDictionary<int, AutoloaderSlotState> GetAutoloaderCassetteSlots();

        IList<AutoloaderSlotDetailsDto> GetAutoloaderCassetteSlotsDetails();

        int GetSlotCartridgeOnStage();
    }
}
