/*
 * Slot state for screening: acquisition status and progress, occupancy and stage-loading flags,
 * two slot numbers, type, description, atlas and categorization flags, and node lists.
 */
using System.Collections.Generic;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto
{
    public class ScreeningSlotDto
    {
        public string AcquisitionStatus { get; set; }
        public bool SelectedForAcquisition { get; set; }
        /// <summary>
        /// A plain int with no range enforced here.
        /// </summary>
        public int PercentageCompleted { get; set; }
        public bool IsGridOccupied { get; set; }
        /// <summary>
        /// SlotDisplayNumber and SlotNumber are kept separately; the message mapping copies the
        /// first one to SlotDisplay.
        /// </summary>
        public int SlotDisplayNumber { get; set; }
        public int SlotNumber { get; set; }
        public string SlotType { get; set; }
        public bool IsLoadedOnStage { get; set; }
        public string SlotDescription { get; set; }
        public bool CanLoadAtlasData { get; set; }
        public bool IsCartridgeLoadingInProgress { get; set; }
        public bool IsCategorizationPending { get; set; }
        public bool IsCategorizationInProgress { get; set; }
        /// <summary>
        /// Both lists stay null unless assigned;
        /// callers must check for null.
        /// </summary>
        public IList<NodeDto> NodeDtos { get; set; }
        public IList<NodeCategoryDto> NodeCategoryDtos { get; set; }
    }
}
