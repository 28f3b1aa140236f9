/*
 * Keeps correction matrices keyed by imaging context and coordinate system. Callers can check for,
 * get, set or reset a correction, and an IsEnabled flag is exposed.
 */
using Rendario.Applications.Common.CalibrationsAccess;

using System.Windows.Media;

namespace Applications.SciencesAppsShared.Types.Services
{
    public interface IReferenceCorrectionService
    {
        bool IsEnabled { get; }
        bool HasCorrection(IMicroscopeImagingContext context, CoordinateSystem coordinateSystem);
        void ResetCorrection(IMicroscopeImagingContext context, CoordinateSystem coordinateSystem);
        void SetCorrection(IMicroscopeImagingContext context, CoordinateSystem coordinateSystem, Matrix correction);
        /// <summary>
        /// Follows the Try pattern, returning whether a correction was found, with the matrix given
        /// through the out parameter.
        /// </summary>
        bool TryGetCorrection(IMicroscopeImagingContext context, CoordinateSystem coordinateSystem, out Matrix correction);
    }
}
