/*
 * Declares no members, so a value can come only from a cast or default.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum FegRegisterOptions
    {
    }
}
