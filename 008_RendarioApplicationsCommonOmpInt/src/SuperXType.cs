/*
 * SuperX types; SuperX is the only member, with value zero.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum SuperXType
    {
        SuperX,
    }
}
