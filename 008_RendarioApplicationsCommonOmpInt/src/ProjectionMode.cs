/*
 * ImagingMode aliases Imaging at zero, so Diffraction takes value one.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum ProjectionMode
    {
        Imaging,
        ImagingMode = Imaging,
        Diffraction,
    }
}
