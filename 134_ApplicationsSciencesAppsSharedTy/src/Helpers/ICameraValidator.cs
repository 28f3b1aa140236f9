/*
 * Answers camera questions for one optical mode: whether a named camera is valid, whether any
 * camera is valid, and which cameras are valid, invalid or calibrated.
 */
using Rendario.Applications.Common.Omp.Interface;

using System.Collections.Generic;

namespace Applications.SciencesAppsShared.Types.Helpers
{
    public interface ICameraValidator
    {
        bool IsCameraValid(string cameraName, OpticalMode mode);
        bool AnyValidCameras(OpticalMode mode);
        IEnumerable<string> GetAllInvalidCameras(OpticalMode mode);
        IEnumerable<string> GetAllCalibratedCameras(OpticalMode mode);
        IEnumerable<string> GetAllValidCameras(OpticalMode mode);
    }
}
