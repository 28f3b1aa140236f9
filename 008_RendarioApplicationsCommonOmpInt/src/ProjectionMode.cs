namespace Rendario.Applications.Common.Omp.Interface
{
    public enum ProjectionMode
    {
        ImagingMode,
        Imaging,
        Diffraction,
    }
}
