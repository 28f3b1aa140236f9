/*
 * Shuttering modes; LensSeparated is zero and Beam is one.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum ShutteringMode
    {
        LensSeparated,
        Beam,
    }
}
