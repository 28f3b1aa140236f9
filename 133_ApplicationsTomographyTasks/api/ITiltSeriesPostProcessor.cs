// Added: the post-processing of a written tilt series, written from its caller.
namespace Applications.SciencesAppsShared.Tasks
{
    public interface ITiltSeriesPostProcessor
    {
        void SortImagesByTiltAngleAndCreateThumbnails(string filePath, bool isSortRequired, bool isBatch);
    }
}
