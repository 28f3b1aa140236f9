namespace Rendario.Applications.Common.Omp.Interface
{
    public enum OpticalMode
    {
        Lowmag,
        Mag,
    }
}
