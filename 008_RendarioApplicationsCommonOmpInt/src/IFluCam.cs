/*
 * Declares an empty interface, the element type of IDetectors.FluCams.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public interface IFluCam
    {
    }
}
