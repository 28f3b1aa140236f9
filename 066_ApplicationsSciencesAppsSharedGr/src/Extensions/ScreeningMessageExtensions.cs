/*
 * Converts a screening session between its DTO and its message form. Both directions copy the same
 * six fields (name, description, storage folder, image file format, edit permission and
 * default-folder flag) without null checks, so each needs a non-null argument.
 */
namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Extensions
{
  public static class ScreeningMessageExtensions
  {
    public static Dto.ScreeningSessionDto ToScreeningSessionDto(this ScreeningSessionMessage screeningSessionMessage)
    {
      return new Dto.ScreeningSessionDto
      {
        Name = screeningSessionMessage.Name,
        Description = screeningSessionMessage.Description,
        StorageFolder = screeningSessionMessage.StorageFolder,
        ImageFileFormat = screeningSessionMessage.ImageFileFormat,
        CanEdit = screeningSessionMessage.CanEdit,
        IsDefaultFolder = screeningSessionMessage.IsDefaultFolder
      };
    }

    public static ScreeningSessionMessage ToScreeningSessionMessage(this Dto.ScreeningSessionDto screeningSessionDto)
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
