/*
 * Describes a screening session: name, description, image format as text, storage folder,
 * default-folder flag and edit permission.
 */
namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto
{
    public class ScreeningSessionDto
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string ImageFileFormat { get; set; }
        public string StorageFolder { get; set; }
        public bool IsDefaultFolder { get; set; }
        public bool CanEdit { get; set; }
    }
}
