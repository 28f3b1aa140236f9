/*
 * System types with a single member, which has value zero.
 */
namespace Rendario.Applications.Common.Omp.Interface.Types
{
    public enum SystemType
    {
        Tecnai,
    }
}
