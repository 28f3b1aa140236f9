/*
 * Maps screening slot state between the DTO and the wire message, with one method for each
 * direction, by plain assignment of nine properties. Two of the properties have different names on
 * the two types: the DTO's AcquisitionStatus goes to the message's AquisitionStatus, and
 * SlotDisplayNumber goes to SlotDisplay. Both methods use the same pairs, so a slot converted out
 * and back keeps those nine values.
 */
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.TypeConversions
{
    public static class ScreeningSlotDtoExtensions
    {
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
        /// Reverses ToScreeningSlotMessage with the same nine property pairs, reading
        /// AquisitionStatus and SlotDisplay back into AcquisitionStatus and SlotDisplayNumber.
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
