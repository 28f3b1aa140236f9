/*
 * Thumbnail entity carrying its image format and raw bytes alongside the base fields.
 */
using Core.Shared.Utilities.FileAndDisk;

namespace Core.Shared.DMPProxies.DMPv1.Models
{
    public class ThumbnailModel : EntityBaseModel
    {
        public FileFormat FileFormat { get; set; }
        public byte[] Bytes { get; set; }
    }
}
