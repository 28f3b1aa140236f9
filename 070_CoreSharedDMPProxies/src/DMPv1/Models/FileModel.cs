/*
 * File entity: base fields plus image type, storage identifier and location details.
 */
namespace Core.Shared.DMPProxies.DMPv1.Models
{
    public class FileModel : EntityBaseModel
    {
        public string ImageType { get; set; }
        public string StorageId { get; set; }
        public string Location { get; set; }
        public string LocationName { get; set; }
    }
}
