/*
 * Reads the STEM focus calibration for the context's mode and high tension from the calibration
 * server and packages it, with its date, as a StemFocusCalibrationData. GetStemFocusCalibration
 * first calls IsCalibrated and then GetCalibrationDate, so one request makes three server calls.
 * Each method requires a STEM context and rethrows COM failures as CalibrationsAccessException.
 * The status and date lookups use a fixed "STEM" camera name, index 0, nominal magnification
 * 10000, the microprobe lens series and normal Lorentz mode.
 */
using Rendario.Applications.Common.Omp.Interface;
using System;
using System.Runtime.InteropServices;
using Rendario.Applications.Common.Logging;

namespace Rendario.Applications.Common.CalibrationsAccess
{
    /// <summary>
    /// Utility class for accessing to Stem focus calibration
    /// </summary>
    internal class StemFocusCalibration : IStemFocusCalibration
    {
        /// <summary>
        /// Server connection used by all three queries; the constructor rejects null.
        /// </summary>
        private readonly IServerCalibrations _serverCalibrations;

        internal StemFocusCalibration(IServerCalibrations serverCalibrations)
        {
            _serverCalibrations = serverCalibrations ?? throw new CalibrationsAccessException("Cannot get access to IServerCalibrations");
        }

        /// <inheritdoc />
        public IStemFocusCalibrationData GetStemFocusCalibration(MicroscopeImagingContext context, bool useIntensityToFocus)
        {
            if (context.InstrumentMode != InstrumentMode.Stem)
            {
                throw new ArgumentException("Instrument mode must be STEM", nameof(context));
            }

            // A missing calibration throws here before any data is read, so callers never receive
            // values from a calibration that is not done.
            if (!IsCalibrated(context))
            {
                throw new CalibrationsAccessException("STEM Focus Calibration is not available for this mode.");
            }

            try
            {
                var mode = Conversions.CalGetterModeType(context);
                // The server returns the values as a tuple in the order focus ratio, optics value,
                // calibrated value, convergence angle, and the constructor below takes them in a
                // different order.
                var (focusRatio, opticsValue, calibratedValue, convergenceAngle) =_serverCalibrations.GetStemFocusCalibration(
                    mode,
                    (int)(context.HighTension / 1000),
                    useIntensityToFocus);

                // The date comes from a separate server call; a COM failure there is caught by the
                // same handler below.
                var calibrationDate = GetCalibrationDate(context);

                // Arguments are reordered to match the constructor: optics value, calibrated
                // value, convergence angle, date, then focus ratio last.
                return new StemFocusCalibrationData(
                    opticsValue,
                    calibratedValue,
                    convergenceAngle,
                    calibrationDate,
                    focusRatio);
            }
            catch (COMException comException)
            {
                throw new CalibrationsAccessException(
                    "Exception while trying to retrieve the calibration 'IsCalibrated'", comException);
            }
        }

        /// <inheritdoc />
        public bool IsCalibrated(MicroscopeImagingContext context)
        {
            if (context.InstrumentMode != InstrumentMode.Stem)
            {
                throw new ArgumentException("Instrument mode must be STEM", nameof(context));
            }

            var mode = Conversions.CalGetterModeType(context);
            try
            {
                // Asks for the focus calibration type; the high tension is passed in kilovolts, so
                // 300000 V gives 300.
                var isCalibrated = _serverCalibrations.GetIsCalibrated(
                    CalGetterRCW.CalibrationTypes.calCalibrationTypeFocus,
                    "STEM",
                    mode,
                    0,
                    10000,
                    CalGetterRCW.LensSeriesTypes.calLensSeriesMicroprobe,
                    CalGetterRCW.LorentzTypes.calLorentzNormal,
                    (int)(context.HighTension / 1000));

                // Only the done status counts; every other status returned by the server is
                // reported as not calibrated.
                return isCalibrated == CalGetterRCW.CalibrationStatus.calCalibrationDone;
            }
            catch (COMException cex)
            {
                throw new CalibrationsAccessException(
                    "Exception while trying to retrieve the calibration 'IsCalibrated'", cex);
            }
        }

        /// <inheritdoc />
        public DateTime GetCalibrationDate(MicroscopeImagingContext context)
        {
            if (context.InstrumentMode != InstrumentMode.Stem)
            {
                throw new ArgumentException("Instrument mode must be STEM", nameof(context));
            }

            var mode = Conversions.CalGetterModeType(context);
            Log.Developer2.Information(nameof(GetCalibrationDate), "Mode type = " + mode.ToString());

            try
            {
                // Uses the same keys as IsCalibrated, so the date belongs to the same focus
                // calibration whose status was checked.
                var calibrationDate = _serverCalibrations.GetCalibrationDate(
                    "STEM",
                    CalGetterRCW.CalibrationTypes.calCalibrationTypeFocus,
                    mode,
                    0,
                    10000,
                    CalGetterRCW.LensSeriesTypes.calLensSeriesMicroprobe,
                    CalGetterRCW.LorentzTypes.calLorentzNormal,
                    (int)(context.HighTension / 1000));
                return calibrationDate;
            }
            catch (COMException cex)
            {
                throw new CalibrationsAccessException(
                    "Exception while trying to retrieve the calibration 'GetCalibrationDate'", cex);
            }
        }

        #region Private

        private static LogMessage Log { get; } = new LogMessage(Constants.LogOriginator, typeof(StemFocusCalibration));

        #endregion
    }
}
