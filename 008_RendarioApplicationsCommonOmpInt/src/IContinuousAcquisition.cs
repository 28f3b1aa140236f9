using Rendario.Imaging;

namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// A camera that acquires continuously until it is stopped.
    /// </summary>
    public interface IContinuousAcquisition
    {
        RawImage StartContinuousAcquisition(ICameraAcqParams acqParams, long integrationCount);
        void StopContinuousAcquisition();
    }
}
