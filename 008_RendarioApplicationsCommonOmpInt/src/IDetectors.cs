using System.Collections.Generic;

namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// The detectors of the microscope.
    /// </summary>
    public interface IDetectors
    {
        IList<ICameraDetector> Cameras { get; }
    }
}
