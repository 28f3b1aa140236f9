/*
 * Groups the microscope's detectors into one typed list per kind. Item looks up a single detector
 * by its Detector id, and RegisterOffloadingHandler takes an offloading handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using Rendario.Imaging;
using Rendario.Types;
using Rendario.SharedObjects;
using Rendario.Applications.Common.Types;

namespace Rendario.Applications.Common.Omp.Interface
{
    public interface IDetectors
    {
        IList<ICameraDetector> Cameras { get; }
        IList<IEdxDetector> EdxDetectors { get; }
        IList<IFluCam> FluCams { get; }
        IList<IPixelatingDetector> PixelatingDetectors { get; }
        IList<IScanningDetector> ScanningDetectors { get; }
        IList<IStemDetector> StemDetectors { get; }
        /// <summary>
        /// Returns the base IDetector type, not one of the typed kinds listed above.
        /// </summary>
        IDetector Item(Detector index);
        void RegisterOffloadingHandler(IOffloadingHandler offloadingHandler);
    }
}
