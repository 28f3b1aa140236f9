using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// The application's view of the microscope: its optics and detectors.
    /// </summary>
    public interface IMicroscopeService
    {
        Optics GetCurrentTemOptics();

        /// <summary>
        /// Reads the current TEM optics into the given object.
        /// </summary>
        void GetCurrentTemOptics(Optics optics);

        /// <summary>
        /// Gives the name under which the detector is sold, for the user to recognise it.
        /// </summary>
        string GetDetectorCommercialName(string detectorName);
    }
}
