/*
 * Declares the three slot kinds and the contract for one screening slot. A slot's number, display
 * number and kind are read-only, as are its flag for loading atlas data and its lists of nodes and
 * node categories. Callers can set its acquisition status, progress, occupancy, stage-loading and
 * categorization flags, description and atlas image.
 */
using Applications.SciencesAppsShared.GridAtlas.Datamodel;
using Applications.SciencesAppsShared.GridAtlas.Datamodel.Screening;
using Applications.SciencesAppsShared.GridAtlas.Persistence.Screening;
using Rendario.SharedObjects;
using System.Collections.Generic;

namespace Applications.SciencesAppsShared.GridAtlas.Service.Screening
{
    /// <summary>
    /// Each of these kinds has a matching creation method in IScreeningSlotFactory.
    /// </summary>
    public enum SlotType { NonAutoloaderSlot, AutoloaderSlot, SingleAcquisitionSlot };
}

namespace Applications.SciencesAppsShared.GridAtlas.Service.Screening.Interfaces
{
    public interface IScreeningSlot
    {
        AtlasAcquisitionStatus AcquisitionStatus { get; set; }
        bool SelectedForAcquisition { get; set; }
        int PercentageCompleted { get; set; }
        bool IsGridOccupied { get; set; }
        int SlotDisplayNumber { get; }
        int SlotNumber { get; }
        SlotType SlotType { get; }
        bool IsLoadedOnStage { get; set; }
        string SlotDescription { get; set; }
        bool CanLoadAtlasData { get; }
        MicroscopeImage AtlasImage { get; set; }
        bool IsCartridgeLoadingInProgress { get; set; }
        bool IsCategorizationPending { get; set; }
        bool IsCategorizationInProgress { get; set; }
        IList<INode> Nodes { get; }
        IList<INodeCategory> NodeCategories { get; }

        void Reset();
    }
}
