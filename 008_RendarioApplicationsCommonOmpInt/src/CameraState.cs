/*
 * Camera states; Operational is the only member and so the default.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum CameraState
    {
        Operational,
    }
}
