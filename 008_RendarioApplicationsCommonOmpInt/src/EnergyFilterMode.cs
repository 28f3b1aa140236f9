/*
 * Energy filter modes: Eels or Zlp; Eels is the default value.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum EnergyFilterMode
    {
        Eels,
        Zlp,
    }
}
