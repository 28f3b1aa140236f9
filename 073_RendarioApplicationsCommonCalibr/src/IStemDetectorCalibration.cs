using System.Drawing;
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.CalibrationsAccess
{
    /// <summary>
    /// The positions of the STEM detectors on the camera.
    /// </summary>
    public interface IStemDetectorCalibration
    {
        bool IsCalibrated(MicroscopeImagingContext context, Detector detector);

        void SetDetectorPositionOnCamera(MicroscopeImagingContext context, Detector detector, PointF position);

        PointF GetDetectorPositionOnCamera(MicroscopeImagingContext context, Detector detector);
    }
}
