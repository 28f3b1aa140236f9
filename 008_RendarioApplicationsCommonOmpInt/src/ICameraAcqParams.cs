using Rendario.Applications.Common.Types;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// The acquisition settings of one camera: readout, exposure and shuttering, and their
    /// conversion to and from the shared acquisition settings.
    /// </summary>
    public interface ICameraAcqParams
    {
        ICameraReadoutParams Readout { get; }

        ICameraExposureParams Exposure { get; }

        ICameraShutteringParams Shuttering { get; }

        ICameraDetector CameraDetector { get; }

        void FromSharedAcquisition(Acquisition acqusitionSettings);

        Acquisition ToSharedAcquisition();

        void GetExposureTimeRange(out double min, out double max);

        RangeData<double> GetExposureTimeRange();
    }
}
