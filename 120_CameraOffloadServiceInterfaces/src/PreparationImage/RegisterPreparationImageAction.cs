/*
 * The values are single bits, 1 and 2 (1 << 1), not consecutive integers.
 */
namespace CameraOffloadService.Interfaces.PreparationImage
{
    public enum RegisterPreparationImageAction
    {
        Unknown  = 0,
        CopyFile = 1,
        MoveFile = 1 << 1
    }
}
