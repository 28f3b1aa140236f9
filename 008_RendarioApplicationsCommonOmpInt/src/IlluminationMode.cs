/*
 * Declares three modes; TEM aliases Tem, so NanoProbe is 1 and Micro 2.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum IlluminationMode
    {
        Tem,
        TEM = Tem,
        NanoProbe,
        Micro,
    }
}
