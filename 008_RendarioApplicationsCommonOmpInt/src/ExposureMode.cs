/*
 * Exposure modes; Normal, the first member, is the default value.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum ExposureMode
    {
        Normal,
        Exposure1,
        PreIlluminate,
        EXPOSURE_SequentialCds,
    }
}
