// Added: the name under which the batch position recipe builds the loading of the position's data (its search and
// tracking images, which the tracking measures against) from the batch position.
namespace Applications.Tomography.Tasks
{
    public class LoadPositionDataFromBatchPositionActivityBuilder : LoadSearchTrackingImagesToMemoryForBatchPositionActivityBuilder
    {
    }
}
