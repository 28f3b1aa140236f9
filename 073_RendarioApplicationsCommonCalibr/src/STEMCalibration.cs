/*
 * Reads STEM calibration state from the calibration server and converts beam shift vectors into
 * image shift vectors. Each query checks that the instrument is in STEM mode, then calls the
 * server with a fixed "STEM" camera name, index 0, a nominal magnification of 10000, the
 * microprobe lens series and normal Lorentz mode. The mode type comes from the context and the
 * high tension from the context in kilovolts. COM failures from the server are rethrown as
 * CalibrationsAccessException with the original as inner exception. The beam-to-image conversion
 * reads its matrix from the live instrument optics rather than from the server.
 */
using Rendario.Applications.Common.Omp.Interface;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Rendario.Applications.Common.Logging;
using Rendario.Drawing;

namespace Rendario.Applications.Common.CalibrationsAccess
{
    /// <summary>
    /// Access the Stem Calibration
    /// </summary>
    internal class STEMCalibration : ISTEMCalibration
    {
        /// <summary>
        /// Server connection shared by every query; the constructor guarantees it is non-null.
        /// </summary>
        private readonly IServerCalibrations _serverCalibrations;

        /// <summary>
        /// A null server throws at construction, so later methods never have to check the field.
        /// </summary>
        internal STEMCalibration(IServerCalibrations serverCalibrations)
        {
            _serverCalibrations = serverCalibrations ?? throw new CalibrationsAccessException("Cannot get access to IServerCalibrations");
        }

        #region ISTEMCalibration

        /// <inheritdoc />
        public double GetActualMagnification()
        {
            // This check reads the live instrument mode, not a context, because the query below
            // takes no context and always asks for the microprobe STEM mode.
            if (OmpFactory.Instrument.Mode != InstrumentMode.Stem)
            {
                throw new CalibrationsAccessException("Current instrument mode must be STEM");
            }

            try
            {
                // All lookup keys are fixed here: index 0, magnification 0.0 and high tension 0,
                // so the result does not depend on the current imaging conditions.
                return _serverCalibrations.GetActualMagnification(
                    "STEM",
                    CalGetterRCW.ModeTypes.calModeTypeMicroprobeSTEM,
                    0,
                    0.0,
                    CalGetterRCW.LensSeriesTypes.calLensSeriesMicroprobe,
                    CalGetterRCW.LorentzTypes.calLorentzNormal,
                    0);
            }
            catch (COMException cex)
            {
                // Only COMException is wrapped; other exceptions from the server pass through
                // unchanged.
                throw new CalibrationsAccessException(
                    "Exception while trying to retrieve the calibration 'ActualMagnification'", cex);
            }
        }

        /// <inheritdoc />
        public bool IsCalibrated(MicroscopeImagingContext context)
        {
            // The mode is checked on the context passed in, not on the live instrument, so the
            // caller decides which conditions are queried.
            if (context.InstrumentMode != InstrumentMode.Stem)
            {
                throw new ArgumentException("Instrument mode must be STEM", nameof(context));
            }

            // This method determines if the calibration is loaded in the IOM.
            var mode = Conversions.CalGetterModeType(context);

            try
            {
                // High tension is divided by 1000 and truncated to int, so 300000 V becomes 300
                // and 200500 V becomes 200.
                var imageShift = _serverCalibrations.GetIsCalibrated(
                    CalGetterRCW.CalibrationTypes.calCalibrationTypeImageShift,
                    "STEM",
                    mode,
                    0,
                    10000,
                    CalGetterRCW.LensSeriesTypes.calLensSeriesMicroprobe,
                    CalGetterRCW.LorentzTypes.calLorentzNormal,
                    (int)(context.HighTension / 1000.0));
                var beamShift = _serverCalibrations.GetIsCalibrated(
                    CalGetterRCW.CalibrationTypes.calCalibrationTypeBeamShift,
                    "STEM",
                    mode,
                    0,
                    10000,
                    CalGetterRCW.LensSeriesTypes.calLensSeriesMicroprobe,
                    CalGetterRCW.LorentzTypes.calLorentzNormal,
                    (int)(context.HighTension / 1000.0));
                // STEM counts as calibrated only when both the image shift and the beam shift
                // calibrations report done; any other status of either one gives false.
                return imageShift == CalGetterRCW.CalibrationStatus.calCalibrationDone
                       && beamShift == CalGetterRCW.CalibrationStatus.calCalibrationDone;
            }
            catch (COMException cex)
            {
                throw new CalibrationsAccessException(
                    "Exception while trying to retrieve the calibration 'IsCalibrated'", cex);
            }
        }

        /// <inheritdoc />
        public SizeF ConvertBeamShiftToImageShift(MicroscopeImagingContext context, SizeF beamShiftVector)
        {
            // The optics fill the four matrix entries through out arguments; the matrix maps image
            // shift to beam shift, so it is inverted below to go the other way.
            Matrix2x2 imageShiftToBeamShiftMatrix = default;
            OmpFactory.Instrument.Column.Optics.GetImageShiftToBeamShiftConversionMatrix(out imageShiftToBeamShiftMatrix.xx,
                out imageShiftToBeamShiftMatrix.xy, out imageShiftToBeamShiftMatrix.yx, out imageShiftToBeamShiftMatrix.yy);
            var beamShiftToImageShitMatrix = Matrix2x2.Inverse(imageShiftToBeamShiftMatrix);
            // The SizeF width and height become the vector's X and Y; the result is the inverse
            // matrix times that vector.
            var imageShiftVector = Matrix2x2.MultiplyByVector(beamShiftToImageShitMatrix, new PointD(beamShiftVector.Width, beamShiftVector.Height));

            Log.Developer1.Information(nameof(ConvertBeamShiftToImageShift),
                "matrix {0}; inverse {1}; invector {2}, outvector {3}.",
                imageShiftToBeamShiftMatrix, beamShiftToImageShitMatrix, beamShiftVector, imageShiftVector);
            // The double results are narrowed back to float to fit SizeF.
            return new SizeF((float)imageShiftVector.X, (float)imageShiftVector.Y);
        }

        /// <summary>
        /// Certification is asked for at the same fixed index, magnification, lens series and
        /// Lorentz mode that the calibration status query uses.
        /// </summary>
        public bool IsCertified(MicroscopeImagingContext context)
        {
            if (context.InstrumentMode != InstrumentMode.Stem)
            {
                throw new ArgumentException("Instrument mode must be STEM", nameof(context));
            }

            // This method determines if the calibration is certified by the metrologist.
            var mode = Conversions.CalGetterModeType(context);
            Log.Developer2.Information(nameof(IsCertified), "Mode type = " + mode.ToString());

            try
            {
                return _serverCalibrations.GetIsCertified(mode,
                    0,
                    10000,
                    CalGetterRCW.LensSeriesTypes.calLensSeriesMicroprobe,
                    CalGetterRCW.LorentzTypes.calLorentzNormal,
                    (int)(context.HighTension / 1000.0));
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
                // The date reported is that of the image shift calibration only; the beam shift
                // calibration date is not consulted.
                var calibrationDate = _serverCalibrations.GetCalibrationDate(
                    "STEM",
                    CalGetterRCW.CalibrationTypes.calCalibrationTypeImageShift,
                    mode,
                    0,
                    10000,
                    CalGetterRCW.LensSeriesTypes.calLensSeriesMicroprobe,
                    CalGetterRCW.LorentzTypes.calLorentzNormal,
                    (int)(context.HighTension / 1000.0));
                return calibrationDate;
            }
            catch (COMException cex)
            {
                throw new CalibrationsAccessException(
                    "Exception while trying to retrieve the calibration 'GetCalibrationDate'", cex);
            }
        }

        /// <summary>
        /// One static logger, shared by all instances, tagged with the common log originator.
        /// </summary>
        private static LogMessage Log { get; } = new LogMessage(Constants.LogOriginator, typeof(STEMCalibration));
        #endregion
    }
}
