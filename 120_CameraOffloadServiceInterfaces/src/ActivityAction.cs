/*
 * Activity actions: create an activity, create one with a file, or add a file to one.
 */
namespace CameraOffloadService.Interfaces
{
    public enum ActivityAction
    {
        Unknown             = 0,
        CreateActivity      = 1,
        CreateActivityWithFile = 2,
        AddFileToActivity   = 3
    }
}
