/*
 * Adds settable sub-frame parameters to the camera acquisition parameters.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public interface IFalconAcqParams : ICameraAcqParams
    {
        ISubFrameParams SubFrameParams { get; set; }
    }
}
