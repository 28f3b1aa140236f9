/*
 * Declares grid-slot screening as callers drive it: they load the slots, choose slots and node
 * categories, run whole or single-slot atlas acquisitions and move cartridges or the stage. Events
 * report slot data, busy, exchange and acquisition states, images and stage positions back. Data
 * crosses as DTOs such as AcquisitionOptions and NodeDto.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Interfaces
{
    /// <summary>
    /// Screening of the grid slots: their atlas acquisitions, node categories and cartridge moves.
    /// </summary>
    public interface IScreeningSlotAcquisitionService
    {
        event EventHandler<IList<ScreeningSlotDto>> ScreeningSlotsLoaded;
        event EventHandler<AcquisitionOptions> AcquisitionOptionsChanged;
        event EventHandler<bool> BusyStateChanged;
        event EventHandler<bool> PrepareExchangeStateChanged;
        event EventHandler<SingleAcquisitionState> SingleAcquisitionStateChanged;
        event EventHandler<ScreeningSlotUpdateEventArgs> ScreeningSlotChanged;
        /// <summary>
        /// The event argument is a value tuple pairing the slot's number with its new image, so
        /// handlers need no separate event-argument class.
        /// </summary>
        event EventHandler<(int slotId, MicroscopeImage image)> ScreeningSlotImageChanged;
        event EventHandler<Point> StagePositionUpdated;

        void ResetSlot(int slotId);
        void LoadScreeningSlots();
        void SelectForAcquisition(int slotId);
        void DeselectForAcquisition(int slotNumber);
        bool IsSelectedForAcquisition(int slotNumber);
        void MonitorSlotStatus(bool monitor);
        bool CanLoadAtlasData(int slotNumber);
        bool CanSlotBeLoaded(int slotId);
        Task LoadCartridgeAsync(int slotId);
        void UpdateDescription(int slotNumber, string description);
        void MoveStageHere(int slotNumber, double positionOnImageX, double positionOnImageY);
        void SelectNodeCategory(int slotId, int categoryId);
        void DeselectNodeCategory(int slotId, int categoryId);
        IList<NodeDto> GetNodes(int slotId);
        IList<NodeCategoryDto> GetNodeCategories(int slotId);
        bool IsSlotBeingCategorized(int slotId);
        void PrepareExchange();
        bool CanPrepareExchange();
        Task<MicroscopeImage> GetAtlasImageAsync(int slotId);
        AcquisitionOptions GetAvailableAcquisitionOptions();
        /// <summary>
        /// numberOfTiles is nullable as in AcquisitionOptions, and atlasStartPosition is the
        /// AtlasStartPosition kind that GetAvailableAcquisitionOptions lists.
        /// StartSingleAcquisition takes the same choices for one given slot.
        /// </summary>
        void Start(int? numberOfTiles, AtlasStartPosition atlasStartPosition, bool shouldCloseColumnValves);
        void StartSingleAcquisition(int slotNumber, int? numberOfTiles, AtlasStartPosition atlasStartPosition, bool shouldCloseColumnValves);
        void Skip();
        void Stop();
        void StopSingleAcquisition();
        bool CanResetSlot(int slotId);
    }
}
