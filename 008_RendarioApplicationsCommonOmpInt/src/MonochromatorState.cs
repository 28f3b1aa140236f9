/*
 * Monochromator states with one member, OnInEvenlyOffdisp, at value zero.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum MonochromatorState
    {
        OnInEvenlyOffdisp,
    }
}
