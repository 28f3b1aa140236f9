/*
 * Pass and Ok alias NoError, so all three compare equal at zero.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum SetupVerResult
    {
        NoError,
        Pass = NoError,
        Ok = NoError,
    }
}
