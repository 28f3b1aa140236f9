/*
 * Declares async fetching of a thumbnail by id at a requested width and height.
 */
using System.Threading.Tasks;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Thumbnails
{
    public interface IDMPThumbnails
    {
        Task<IDMPThumbnail> GetThumbnailByIdAsync(string id, int width, int height);
    }
}
