/*
 * A thumbnail entity adds its image bytes and the file format they are in.
 */
using Core.Shared.Utilities.FileAndDisk;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Thumbnails
{
    public interface IDMPThumbnail : IDMPEntity
    {
        FileFormat FileFormat { get; }
        byte[] Bytes { get; }
    }
}
