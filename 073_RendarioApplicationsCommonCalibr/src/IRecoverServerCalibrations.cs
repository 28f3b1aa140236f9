using JalsaFen.Core.Utilities.Tasks;

namespace Rendario.Applications.Common.CalibrationsAccess
{
    /// <summary>
    /// Restarts the calibration server after a failed call; the result holds the new server object.
    /// </summary>
    internal interface IRecoverServerCalibrations
    {
        Result<object> Recover();
    }
}
