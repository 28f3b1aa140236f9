/*
 * Falcon EC camera models; Falcon4, the first member, is the default value.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum FalconEcCameraDetectorType
    {
        Falcon4,
        Falcon3ec,
    }
}
