/*
 * Maps screening session settings between the wire message and the DTO, with one method for each
 * direction. Both copy the same six properties by plain assignment: name, description, storage
 * folder, image file format, edit permission and default-folder flag. Converting one way and back
 * therefore keeps those values.
 */
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.TypeConversions
{
    public static class ScreeningMessageExtensions
    {
        public static ScreeningSessionDto ToScreeningSessionDto(this ScreeningSessionMessage screeningSessionMessage)
        {
            return new ScreeningSessionDto
            {
                Name = screeningSessionMessage.Name,
                Description = screeningSessionMessage.Description,
                StorageFolder = screeningSessionMessage.StorageFolder,
                ImageFileFormat = screeningSessionMessage.ImageFileFormat,
                CanEdit = screeningSessionMessage.CanEdit,
                IsDefaultFolder = screeningSessionMessage.IsDefaultFolder
            };
        }

        /// <summary>
        /// Only these six properties are sent, and any other state on the DTO does not reach the
        /// message.
        /// </summary>
        public static ScreeningSessionMessage ToScreeningSessionMessage(this ScreeningSessionDto screeningSessionDto)
        {
            return new ScreeningSessionMessage
            {
                Name = screeningSessionDto.Name,
                Description = screeningSessionDto.Description,
                StorageFolder = screeningSessionDto.StorageFolder,
                ImageFileFormat = screeningSessionDto.ImageFileFormat,
                CanEdit = screeningSessionDto.CanEdit,
                IsDefaultFolder = screeningSessionDto.IsDefaultFolder
            };
        }
    }
}
