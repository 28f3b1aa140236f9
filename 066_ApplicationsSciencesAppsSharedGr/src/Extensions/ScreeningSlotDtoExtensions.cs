/*
 * Converts between ScreeningSlotDto and ScreeningSlotMessage by copying the same nine fields each
 * way, renaming only the display-number and acquisition-status properties.
 */
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Extensions
{
    public static class ScreeningSlotDtoExtensions
    {
        /// <summary>
        /// Builds a new message from the dto without carrying over the categorization,
        /// cartridge-loading and atlas-loading flags or either node list; calling it on a null dto
        /// throws NullReferenceException.
        /// </summary>
        public static ScreeningSlotMessage ToScreeningSlotMessage(this ScreeningSlotDto screeningSlotDto)
        {
            return new ScreeningSlotMessage
            {
                AquisitionStatus = screeningSlotDto.AcquisitionStatus,
                IsGridOccupied = screeningSlotDto.IsGridOccupied,
                IsLoadedOnStage = screeningSlotDto.IsLoadedOnStage,
                PercentageCompleted = screeningSlotDto.PercentageCompleted,
                SelectedForAcquisition = screeningSlotDto.SelectedForAcquisition,
                SlotDescription = screeningSlotDto.SlotDescription,
                SlotDisplay = screeningSlotDto.SlotDisplayNumber,
                SlotNumber = screeningSlotDto.SlotNumber,
                SlotType = screeningSlotDto.SlotType
            };
        }

        /// <summary>
        /// Reverse mapping; dto fields with no message counterpart come back false or null, so a
        /// dto sent through both methods loses its node lists and four extra flags.
        /// </summary>
        public static ScreeningSlotDto ToScreeningSlotDto(this ScreeningSlotMessage screeningSlotMessage)
        {
            return new ScreeningSlotDto
            {
                AcquisitionStatus = screeningSlotMessage.AquisitionStatus,
                IsGridOccupied = screeningSlotMessage.IsGridOccupied,
                IsLoadedOnStage = screeningSlotMessage.IsLoadedOnStage,
                PercentageCompleted = screeningSlotMessage.PercentageCompleted,
                SelectedForAcquisition = screeningSlotMessage.SelectedForAcquisition,
                SlotDescription = screeningSlotMessage.SlotDescription,
                SlotDisplayNumber = screeningSlotMessage.SlotDisplay,
                SlotNumber = screeningSlotMessage.SlotNumber,
                SlotType = screeningSlotMessage.SlotType
            };
        }
    }
}
