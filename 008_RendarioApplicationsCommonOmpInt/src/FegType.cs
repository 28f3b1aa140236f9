/*
 * Feg types; X_FEG is the only member and the default.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum FegType
    {
        X_FEG,
    }
}
