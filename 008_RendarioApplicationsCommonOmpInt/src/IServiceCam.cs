/*
 * Service camera contract: set gain and an integer exposure time, then grab raw images.
 */
using System;
using Rendario.Imaging;

namespace Rendario.Applications.Common.Omp.Interface
{
    // local namespace types
    public interface IServiceCam : IDisposable
    {
        RawImage AcquireImage();
        double Gain { get; set; }
        int ExposureTime { get; set; }
    }
}
