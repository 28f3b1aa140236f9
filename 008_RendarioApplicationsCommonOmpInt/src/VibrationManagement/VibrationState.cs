/*
 * Vibration avoidance states; Normal is zero, so it is the default.
 */
namespace Rendario.Applications.Common.Omp.Interface.VibrationManagement
{
    public enum VibrationState
    {
        Normal,
        Prepared,
    }
}
