/*
 * Objective lens types; Super is the default zero, Unknown is one.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum ObjectiveLensType
    {
        Super,
        Unknown,
    }
}
