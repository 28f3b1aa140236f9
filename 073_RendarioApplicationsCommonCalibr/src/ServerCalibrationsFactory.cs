/*
 * Wraps the given interop calibrations object in a new ServerCalibrationsTem6, returned as
 * ServerCalibrations.
 */
namespace Rendario.Applications.Common.CalibrationsAccess
{
    class ServerCalibrationsFactory
    {
        public static ServerCalibrations CreateCalibrations(Calibrations.Interop.CalibrationsClass calibrations)
        {
            return new ServerCalibrationsTem6(calibrations);
        }
    }
}
