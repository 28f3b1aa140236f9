/*
 * Detector kinds; Edx, the first member, is the default value.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum DetectorType
    {
        Edx,
        Stem,
        Pixelating,
        Camera,
    }
}
