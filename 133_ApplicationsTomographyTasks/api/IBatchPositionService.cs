// Added: the batch positions' images and file as the tasks reach them, written from its callers.
using Rendario.SharedObjects;

namespace Applications.Tomography.BusinessLogic.BatchPositions
{
    public interface IBatchPositionService
    {
        string GetImagePath(IBatchPosition batchPosition, BatchImageType imageType);
        string GetImagePath(IBatchPosition batchPosition, BatchImageType imageType, int exposureAreaIndex);
        MicroscopeImage RetrieveImageFromDisk(IBatchPosition batchPosition, BatchImageType imageType);
        void UpdateBatchPosition(IBatchPosition batchPosition);
    }
}
