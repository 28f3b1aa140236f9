/*
 * Microscope types; the first member is zero and the default, the second one.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum MicroscopeType
    {
        Talos,
        Tundra,
    }
}
