/*
 * Converts between condenser intensity and parallel beam radius using a calibration table held in
 * the 32-bit view of HKLM. The table is selected per high tension and optical or probe mode. Each
 * registry-based lookup first runs CheckPreconditions and opens the key for the context. It then
 * loads the table as (intensity, signed radius) points and interpolates linearly between two
 * neighbouring points, clipped to that segment. Radii on the underfocus side are held negative, so
 * underfocus requests are negated before searching and results are made positive with Math.Abs.
 * Radii are scaled by the ratio of the current C2 aperture to the aperture stored with the
 * calibration.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Drawing;
using Rendario.SharedObjects;
using System.Runtime.InteropServices;

namespace Rendario.Applications.Common.CalibrationsAccess
{
    /// <summary>       
    /// OMP Beam diameter calibration:
    /// Hierarchy: High Tension -> OpticalMode -> ProbeMode
    /// Beampanel->Calibration Panel-> (Intensity vs Radius)
    /// 
    /// Intensity vs radius data
    /// 
    /// User performs an underfocus series and an overfocus series on a thin sample.
    /// (underfocus series: Intensity + Beamradius)
    /// 
    /// Straight line across opposite directions of data
    /// (underfocus series is inverted, meaning that reaching 0 intensity, will reproduce again increasing beam radii).
    /// 
    /// Beam radius changes according to illuminated area radius.
    /// </summary>
    internal sealed class BeamRadiusCalibration : IBeamRadiusCalibration
    {
        #region Constants
        /// <summary>
        /// Registry path template: {0} is the high tension divided by 1000, and {1} is LM,
        /// HM\Nanoprobe or HM\Microprobe, as filled in by GetBeamDiameterRegistryKey.
        /// </summary>
        private const string RegPathToBeamRadiusCalibration = @"SOFTWARE\Rendario\BrickBox\UserData\Tem\System\Calibrations\{0}\TEM\{1}\BeamRadius";
        private const string CalibrationDate = "CalibrationDate";
        /// <summary>
        /// Intensity and BeamDiameter hold parallel string arrays of equal length that are paired
        /// by position into calibration points, while GunLens and C2Aperture each hold a single
        /// number stored as text.
        /// </summary>
        private const string RegKeyIntensity = "Intensity";
        private const string RegKeyBeamRadius = "BeamDiameter";
        private const string RegKeyGunLens = "GunLens";
        private const string RegKeyC2Aperture = "C2Aperture";
        #endregion

        #region Private members
        /// <summary>
        /// Shared by all instances; the lookups log their inputs, aperture scaling and interpolated
        /// results at Developer2 level.
        /// </summary>
        private static readonly LogMessage _log = new LogMessage("JalsaFenCommon.OMP", typeof(BeamRadiusCalibration));
        #endregion

        /// <summary>
        /// Construction method.
        /// Must not be invoked externally!!
        /// </summary>

        internal BeamRadiusCalibration() { }

        /// <summary>
        /// Captures the live illumination state into an Optics object for GetBeamRadius(Optics).
        /// The illuminated area diameter is taken only in parallel condenser mode; otherwise
        /// BeamDiameter is set to 0, so the fallback path of GetBeamRadius then returns radius 0
        /// instead of throwing.
        /// </summary>
        public static Optics GetCurrentContext()
        {
            IIllumination illumination = OmpFactory.Instrument.Column.Optics.Illumination;
            Optics result = new Optics
            {
                Intensity = illumination.Intensity,
                SpotIndex = (int?)illumination.SpotSizeIndex,
                ProbeMode = illumination.ProbeMode
            };
            if (OmpFactory.Instrument.Column.Optics.Illumination.CondenserMode == CondenserMode.Parallel)
            {
                result.BeamDiameter = illumination.IlluminatedAreaDiameter;
            }
            else
            {
                result.BeamDiameter = 0;
            }
            return result;
        }

        /// <summary>
        /// Guards the registry lookups, throwing in this order: for a non-imaging projector mode,
        /// for a zero C2 aperture, then for a missing or incomplete table.
        /// </summary>
        private void CheckPreconditions(MicroscopeImagingContext context)
        {

            if (context.ProjectorMode != ProjectionMode.Imaging)
            {
                throw new ArgumentOutOfRangeException("Beam Radius Calibration applies only to Imaging mode");
            }
            // A zero aperture would break the divisions further on, so it is rejected here.
            if (Math.Abs(context.C2ApertureSize) == 0)
            {
                throw new CalibrationsAccessException("C2 Aperture Size cannot be zero.");
            }
            // IsCalibrated opens the key separately and turns any failure into false, so a missing
            // key surfaces here as CalibrationNotPerformedException rather than the plain
            // CalibrationsAccessException from GetBeamDiameterRegistryKey.
            if (!IsCalibrated(context))
            {
                throw new CalibrationNotPerformedException("Beam Radius Calibration is not performed.");
            }
        }

        /// <summary>
        /// retrieves the intensity based on the parallel beam radius requested.
        /// </summary>
        /// <param name="context">Microscope context of desired intensity</param>
        /// <param name="beamRadius">desired beam radius</param>
        /// <param name="focusMode">focus side for the beam radius calibration</param>
        public double GetIntensity(MicroscopeImagingContext context, double beamRadius, BeamRadiusCalibrationFocusMode focusMode)
        {
            IList<PointD> calibrationData;
            double c2ApertureAtCalibration;
            _log.Developer2.Information("GetIntensity", "Radius = " + beamRadius + " FocusMode = " + focusMode);
            // The radius is a magnitude; the focus side comes from focusMode and is encoded as a
            // sign further down.
            if (beamRadius < 0)
            {
                throw new ArgumentOutOfRangeException("Beam Radius cannot be negative.");
            }
            CheckPreconditions(context);
            // Opened read-only; the using block disposes the key on every exit, including the
            // throws below.
            using (RegistryKey key = GetBeamDiameterRegistryKey(context, false))
            {
                calibrationData = GetCalibrationPointsFromReg(key);
                // The table is valid only for the gun lens it was recorded with, so a mismatch
                // aborts rather than returning a scaled value.
                uint gunLens = GetUintFromReg(key, RegKeyGunLens);
                c2ApertureAtCalibration = GetDoubleFromReg(key, RegKeyC2Aperture);
                if (gunLens != context.GunLensIndex)
                { 
                    throw new CalibrationsAccessException("Gun Lens is different than the one used for the beam diameter calibration.");
                }
                _log.Developer2.Information("GetIntensity", "C2 aperture at calibration = " + c2ApertureAtCalibration + " Current requested C2 aperture = " + context.C2ApertureSize);
                // Beam radius scales with the C2 aperture, so the request is converted back to the
                // calibration aperture: a radius of 2 with 50 stored and 100 current becomes 2 *
                // 50 / 100 = 1.
                double requestedBeamRadius = beamRadius * (c2ApertureAtCalibration / context.C2ApertureSize);
                _log.Developer2.Information("GetIntensity", "Converted beam radius = " + requestedBeamRadius);
                bool found = false;
                // Underfocus radii are stored negative, so the request is negated to land on that
                // branch of the table; any mode other than UnderFocus or OverFocus is rejected.
                if (focusMode == BeamRadiusCalibrationFocusMode.UnderFocus)
                {
                    requestedBeamRadius = -requestedBeamRadius;
                }
                else
                {
                    if (focusMode != BeamRadiusCalibrationFocusMode.OverFocus)
                    {
                        throw new CalibrationsAccessException("Not supported beam radius calibration focus mode");
                    }
                }
                // Finds the first point after index 0 whose radius exceeds the request, stopping
                // at the last index when none does, so index - 1 and index always bound a segment.
                // This relies on radii ascending through the list. Example: radii -3, -1, 1, 3
                // with a request of -2 stop at index 1.
                int index = 1;
                while (index < calibrationData.Count - 1 && !found)
                {
                    if (calibrationData[index].Y > requestedBeamRadius)
                    {
                        found = true;
                    }
                    else
                    {
                        index++;
                    }
                }
                // X and Y are swapped so that intensity is interpolated as a function of radius.
                // Continuing the example with intensities 10 and 20, radius -2 lies midway between
                // -3 and -1 and gives 15. Because of clipping, a request beyond the table returns
                // the end intensity instead of an extrapolation.
                PointD p1 = new PointD(calibrationData[index - 1].Y, calibrationData[index - 1].X);
                PointD p2 = new PointD(calibrationData[index].Y, calibrationData[index].X);
                double intensity = GetLinearInterpolation(p1, p2, requestedBeamRadius, true);
                _log.Developer2.Information("GetIntensity", "Intensity = " + intensity + " Interpolated between P1 = " + calibrationData[index - 1] + " P2 = " + calibrationData[index]);
                return intensity;
            }
        }

        /// <summary>
        /// Prefers the instrument's own diameter-from-intensity conversion and otherwise halves the
        /// stored BeamDiameter. Illumination and COM failures are rethrown as NotSupportedException
        /// and CalibrationsAccessException, while the NotSupportedException for a missing diameter
        /// passes through the catch blocks unchanged.
        /// </summary>
        public double GetBeamRadius(Optics context)
        {
            try
            {
                if (OmpFactory.Instrument.Column.Optics.Illumination.SupportsBeamDiameterFromIntensity)
                {
                    return OmpFactory.Instrument.Column.Optics.Illumination.GetBeamDiameterFromIntensity(context) / 2.0;
                }

                if (!context.BeamDiameter.HasValue)
                {
                    throw new NotSupportedException("Beamdiameter not set");
                }
                return context.BeamDiameter.Value / 2.0;

            }
            catch (IlluminationException ex)
            {
                throw new NotSupportedException("Beam Diameter not calibrated for current intensity", ex);
            }
            catch (COMException ex)
            {
                throw new CalibrationsAccessException("Exception while trying to retrieve the beam diameter", ex);
            }
        }

        /// <summary>
        /// Retrieves the beamradius bases on the requested intensity and context. Uses the Gun lens as the original settings are gun lens dependable.
        /// </summary>
        /// <param name="context">MicroscopeContext for which the metric must be retrieved</param>
        /// <param name="intensity"> requested intensity </param>
        public double GetBeamRadius(MicroscopeImagingContext context, double intensity)
        {
            _log.Developer2.Information("GetBeamRadius", "Intensity = " + intensity);
            // No focus mode is taken here: the sign of the interpolated radius carries the side,
            // and Math.Abs below removes it.
            CheckPreconditions(context);
            using (RegistryKey key = GetBeamDiameterRegistryKey(context, false))
            {
                uint gunLens = GetUintFromReg(key, RegKeyGunLens);
                double c2ApertureAtCalibration = GetDoubleFromReg(key, RegKeyC2Aperture);
                _log.Developer2.Information("GetBeamRadius", "C2 aperture at calibration = " + c2ApertureAtCalibration + " Current requested C2 aperture = " + context.C2ApertureSize);
                if (gunLens != context.GunLensIndex)
                {
                    throw new CalibrationsAccessException("Gun Lens is different than the one used for the beam diameter calibration.");
                }
                IList<PointD> regPoints = GetCalibrationPointsFromReg(key);
                // Walks to the first point after index 0 whose intensity is not below the request,
                // capped at the last index; this relies on intensities ascending.
                int originalIndex = 1;
                while (originalIndex < regPoints.Count - 1 && regPoints[originalIndex].X < intensity)
                {
                    originalIndex++;
                }
                // Example with points (10,-3) and (20,-1) and intensity 15: interpolation gives -2
                // and Math.Abs gives 2. With 50 stored and 100 current C2 aperture the result is 2
                // * 100 / 50 = 4, the inverse of the conversion in GetIntensity.
                double beamRadius = Math.Abs(GetLinearInterpolation(regPoints[originalIndex - 1], regPoints[originalIndex], intensity, true) * (context.C2ApertureSize / c2ApertureAtCalibration));
                _log.Developer2.Information("GetBeamRadius", "BeamRadius = " + beamRadius);
                return beamRadius;
            }
        }

        /// <summary>
        /// Maximum reachable radius
        /// </summary>
        /// <param name="context">context for calibration</param>
        /// <param name="focusMode">The focus mode (underfocus or overfocus)</param>
        /// <returns>the maximum beam radius reachable using this calibration</returns>
        public double GetMaxReachableBeamRadius(MicroscopeImagingContext context, BeamRadiusCalibrationFocusMode focusMode)
        {
            // No search is done: the first point is taken as the furthest underfocus radius and
            // the last point as the furthest overfocus radius, which assumes the list runs from
            // underfocus to overfocus. The gun lens is not compared here.
            CheckPreconditions(context);
            using (RegistryKey key = GetBeamDiameterRegistryKey(context, false))
            {
                double c2ApertureAtCalibration = GetDoubleFromReg(key, RegKeyC2Aperture);
                IList<PointD> regPoints = GetCalibrationPointsFromReg(key);
                double maxBeamRadius;
                if (focusMode == BeamRadiusCalibrationFocusMode.UnderFocus)
                {
                    maxBeamRadius = Math.Abs(regPoints[0].Y);
                }
                else
                {
                    if (focusMode != BeamRadiusCalibrationFocusMode.OverFocus)
                    {
                        throw new CalibrationsAccessException("Not supported beam radius calibration focus mode");
                    }

                    maxBeamRadius = Math.Abs(regPoints[regPoints.Count - 1].Y);
                }
                return maxBeamRadius * (context.C2ApertureSize / c2ApertureAtCalibration);
            }
        }

        /// <summary>
        /// True only when both point arrays exist, are non-empty and have equal length; a missing
        /// key, a value of another type or any other exception yields false instead of propagating.
        /// </summary>
        public bool IsCalibrated(MicroscopeImagingContext context)
        {
            bool isCalibrated = false;
            try
            {
                using (RegistryKey key = GetBeamDiameterRegistryKey(context, false))
                {
                    if (key == null)
                    {
                        return false;
                    }
                    var x = (string[])key.GetValue(RegKeyIntensity);
                    var y = (string[])key.GetValue(RegKeyBeamRadius);
                    if (x != null && y != null && x.Length != 0 && x.Length == y.Length)
                    {
                        isCalibrated = true;
                    }
                }
            }
            catch
            {
                isCalibrated = false;
            }
            return isCalibrated;
        }

        public DateTime GetCalibrationDate(MicroscopeImagingContext context)
        {
            return GetCalibrationDateFromRegistry(context);
        }

        #region Private methods
        /// <summary>
        /// Any failure yields 1 January of year 1, which equals DateTime.MinValue; this covers a
        /// missing key, a missing value or text that does not parse in the current culture.
        /// </summary>
        private static DateTime GetCalibrationDateFromRegistry(MicroscopeImagingContext context)
        {
            var calibrationTimeStamp = new DateTime(1, 1, 1);
            try
            {
                using (RegistryKey key = GetBeamDiameterRegistryKey(context, false))
                {
                    return DateTime.Parse((string)key.GetValue(CalibrationDate));
                }
            }
            catch
            {
                return calibrationTimeStamp;
            }
        }

        /// <summary>
        /// Builds the path from the context and opens it in the 32-bit view of HKLM, creating it
        /// when create is true; in LM mode the probe mode is ignored. Example: a HighTension of
        /// 300000 in HM nanoprobe gives ...\Calibrations\300\TEM\HM\Nanoprobe\BeamRadius. A missing
        /// key throws instead of returning null, and the caller must dispose the returned key.
        /// </summary>
        private static RegistryKey GetBeamDiameterRegistryKey(MicroscopeImagingContext context, bool create)
        {
            var pathToBeamDiameterCalibrations = string.Format(RegPathToBeamRadiusCalibration,
                    context.HighTension / 1000,
                    context.OpticalMode == OpticalMode.Lm ? "LM" : (context.ProbeMode == ProbeMode.Nanoprobe ? @"HM\Nanoprobe" : @"HM\Microprobe"));

            RegistryKey hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
            RegistryKey key = create ? hklm.CreateSubKey(pathToBeamDiameterCalibrations) : hklm.OpenSubKey(pathToBeamDiameterCalibrations);

            if (key == null)
            {
                throw new CalibrationsAccessException("Beam diameter calibrations not found");
            }
            return key;
        }

        /// <summary>
        /// The value is stored as text and parsed with the current culture; a missing value throws,
        /// and a value of another type fails the string cast.
        /// </summary>
        private static Double GetDoubleFromReg(RegistryKey key, string regName)
        {
            string c2ApertureString = (string)key.GetValue(regName);

            if (c2ApertureString != null)
            {
                return Double.Parse(c2ApertureString);
            }

            throw new CalibrationsAccessException("Beam diameter calibration not found");
        }

        /// <summary>
        /// Same pattern as GetDoubleFromReg, but UInt32.Parse also rejects negative or fractional
        /// text.
        /// </summary>
        private static UInt32 GetUintFromReg(RegistryKey key, string regName)
        {
            string gunLensString = (string)key.GetValue(regName);

            if (gunLensString != null)
            {
                return UInt32.Parse(gunLensString);
            }

            throw new CalibrationsAccessException("Beam diameter calibration not found");
        }

        /// <summary>
        /// Writes the points as two parallel string arrays in the current culture, the layout
        /// GetCalibrationPointsFromReg reads back; the key must be writable, as opened with create
        /// set to true.
        /// </summary>
        private static void SetCalibrationPointsToReg(RegistryKey key, List<PointD> calibrationPoints)
        {
            List<string> intensityArray = new List<string>();
            List<string> radiusArray = new List<string>();
            foreach (PointD point in calibrationPoints)
            {
                intensityArray.Add(point.X.ToString());
                radiusArray.Add(point.Y.ToString());
            }
            key.SetValue(RegKeyIntensity, intensityArray.ToArray());
            key.SetValue(RegKeyBeamRadius, radiusArray.ToArray());
        }

        /// <summary>
        /// Pairs the two arrays by position into (intensity, radius) points and keeps the stored
        /// order, which the searches above rely on; absent, empty or unequal arrays throw.
        /// </summary>
        private static List<PointD> GetCalibrationPointsFromReg(RegistryKey key)
        {
            string[] intensityArray = (string[])key.GetValue(RegKeyIntensity);
            string[] radiusArray = (string[])key.GetValue(RegKeyBeamRadius);
            if (intensityArray == null || radiusArray == null || (intensityArray.Length != radiusArray.Length) || intensityArray.Length == 0)
            {
                throw new CalibrationsAccessException("Beam diameter calibration not found");
            }

            List<PointD> calibrationData = new List<PointD>();
            for (int i = 0; i < intensityArray.Length; i++)
            {
                calibrationData.Add(new PointD(Double.Parse(intensityArray[i]), Double.Parse(radiusArray[i])));
            }
            return calibrationData;
        }

        /// <summary>
        /// Evaluates the straight line through p1 and p2 at x; with clip set, x is first clamped to
        /// the span of the two X values. Example: p1 (10,-3), p2 (20,-1), x 15 gives (2 * 15 + (20
        /// * -3 - (-1) * 10)) / 10 = (30 - 50) / 10 = -2.
        /// </summary>
        private static double GetLinearInterpolation(PointD p1, PointD p2, double x, bool clip = false)
        {
            if (clip)
            {
                if (x > Math.Max(p1.X, p2.X))
                {
                    x = Math.Max(p1.X, p2.X);
                }
                else if (x < Math.Min(p1.X, p2.X))
                {
                    x = Math.Min(p1.X, p2.X);
                }
            }
            return ((p2.Y - p1.Y) * x + (p2.X * p1.Y - p2.Y * p1.X)) / (p2.X - p1.X);
        }

        /// <summary>
        /// Process the points measured to apply the absolute and make the intensity vs radius a function (single valued y for each x)
        /// </summary>
        /// <param name="calibrationPoints">The calibration points as measured</param>
        /// <param name="processedCalibrationPoints">The calibration points processed</param>
        /// <param name="crossOverIntensity">The intensity at which the cross over happened</param>
        private static void Process(IList<PointD> calibrationPoints, out IList<PointD> processedCalibrationPoints, out double crossOverIntensity)
        {
            // Starting from the first point, tracks the smallest radius and its intensity; the
            // strict comparison keeps the first of several equal minima.
            double blurIntensityUnderFocus = calibrationPoints[0].X;
            double minimumRadius = calibrationPoints[0].Y;
            // Keyed by intensity, so the output comes out sorted by intensity, and a repeated
            // intensity keeps only its last radius.
            SortedDictionary<double, double> processed = new SortedDictionary<double, double>();
            foreach (PointD point in calibrationPoints)
            {
                if (point.Y < minimumRadius)
                {
                    blurIntensityUnderFocus = point.X;
                    minimumRadius = point.Y;
                }
                if (!processed.ContainsKey(point.X))
                {
                    processed.Add(point.X, point.Y);
                }
                else
                {
                    processed[point.X] = point.Y;
                }
            }
            processedCalibrationPoints = new List<PointD>();
            // Radii at intensities below the intensity of the minimum radius are negated, which
            // turns the V-shaped curve into one rising through zero. Example: raw (10,3), (20,1),
            // (30,2), (40,4) has its minimum at 20 and becomes (10,-3), (20,1), (30,2), (40,4).
            foreach (var point in processed.Keys)
            {
                if (point < blurIntensityUnderFocus)
                {
                    processedCalibrationPoints.Add(new PointD(point, -processed[point]));
                }
                else if (point >= blurIntensityUnderFocus)
                {
                    processedCalibrationPoints.Add(new PointD(point, processed[point]));
                }
            }
            // Stays 0 when no interior point matches the minimum, for instance when the minimum
            // lies at either end of the list.
            crossOverIntensity = 0;
            // For the first interior point whose magnitude matches the minimum under
            // RangeComparer, interpolates the intensity at radius 0 between its two neighbours. In
            // the example, radii -3 and 2 with intensities 10 and 30 give 22 at zero. Point 20
            // lies below that, so its radius becomes -1 and the sequence rises monotonically.
            for (int i = 1; i < processedCalibrationPoints.Count - 1 ; i++)
            {
                if (RangeComparer.Compare(Math.Abs(processedCalibrationPoints[i].Y), minimumRadius) == 0)
                {
                    crossOverIntensity = GetLinearInterpolation(new PointD(processedCalibrationPoints[i - 1].Y, processedCalibrationPoints[i - 1].X), 
                                                                new PointD(processedCalibrationPoints[i + 1].Y, processedCalibrationPoints[i + 1].X), 
                                                                0, true);
                    if (processedCalibrationPoints[i].X < crossOverIntensity)
                    {
                        processedCalibrationPoints[i] = new PointD(processedCalibrationPoints[i].X, -processedCalibrationPoints[i].Y);
                    }
                    break;
                }
            }
        }
 
        #endregion
    }
}
