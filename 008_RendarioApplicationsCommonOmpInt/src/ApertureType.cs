/*
 * Kinds of aperture: phase plate or classic; PhasePlate is the default value.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum ApertureType
    {
        PhasePlate,
        Classic,
    }
}
