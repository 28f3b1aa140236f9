/*
 * A DMPEntity that carries a thumbnail image as a raw byte array together with its FileFormat.
 */
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Thumbnails;
using Core.Shared.Utilities.FileAndDisk;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Thumbnails
{
    public sealed class DMPThumbnail : DMPEntity, IDMPThumbnail
    {
        public FileFormat FileFormat { get; set; }

        public byte[] Bytes { get; set; }
    }
}
