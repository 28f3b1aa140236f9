/*
 * Stores one correction matrix per key in memory, where the key is text built from the imaging
 * context's settings and the coordinate system. Every lookup, write and removal locks the
 * dictionary, and HasCorrection is TryGetCorrection with the matrix discarded.
 */
using System.Collections.Generic;
using System.Windows.Media;
using Rendario.Applications.Common.CalibrationsAccess;

namespace Applications.SciencesAppsShared.Types.Services
{
    /// <summary>
    /// Keeps the reference corrections for the program's run, one matrix per imaging context (the optical state and
    /// camera that a preset images with) and coordinate system.
    /// </summary>
    public class ReferenceCorrectionService : IReferenceCorrectionService
    {
        /// <summary>
        /// Lives only as long as this instance; setting a key that already exists replaces its
        /// matrix.
        /// </summary>
        private readonly Dictionary<string, Matrix> _corrections = new Dictionary<string, Matrix>();

        public bool IsEnabled => true;

        public bool HasCorrection(IMicroscopeImagingContext context, CoordinateSystem coordinateSystem)
        {
            return TryGetCorrection(context, coordinateSystem, out _);
        }

        public void ResetCorrection(IMicroscopeImagingContext context, CoordinateSystem coordinateSystem)
        {
            lock (_corrections)
            {
                // Removing a key that is not stored does nothing.
                _corrections.Remove(Key(context, coordinateSystem));
            }
        }

        public void SetCorrection(IMicroscopeImagingContext context, CoordinateSystem coordinateSystem, Matrix correction)
        {
            lock (_corrections)
            {
                _corrections[Key(context, coordinateSystem)] = correction;
            }
        }

        public bool TryGetCorrection(IMicroscopeImagingContext context, CoordinateSystem coordinateSystem, out Matrix correction)
        {
            lock (_corrections)
            {
                return _corrections.TryGetValue(Key(context, coordinateSystem), out correction);
            }
        }

        private static string Key(IMicroscopeImagingContext c, CoordinateSystem coordinateSystem)
        {
            // Joins fourteen context values and the coordinate system's integer with '|', so
            // contexts that differ in any one of them, for example only in camera name, get
            // separate corrections.
            return string.Join("|", c.HighTension, c.MagnificationIndex, c.OpticalMode, c.OpticalSubMode, c.ProbeMode, c.ProjectorMode, c.LensSeries,
                c.InstrumentMode, c.CameraName, c.LorentzMode, c.SpotSizeIndex, c.GunLensIndex, c.C2ApertureSize, c.CameraLengthIndex, (int)coordinateSystem);
        }
    }
}
