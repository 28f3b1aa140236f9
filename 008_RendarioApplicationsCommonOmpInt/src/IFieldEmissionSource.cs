namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// A field emission source.
    /// </summary>
    public interface IFieldEmissionSource
    {
        GunLens GetGunLens();
    }
}
