namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// Whether the projection system images the specimen or its diffraction pattern.
    /// </summary>
    public enum ProjectionMode
    {
        Imaging,
        Diffraction
    }
}
