/*
 * Serves the calibration server calls for the TEM6 platform by overriding ServerCalibrations. Each
 * override sets up local variables, passes them by ref to the matching CalGetter COM method inside
 * the base class's InvokeWithRetry, and then turns them into a .NET return value: a DateTime, a
 * tuple or a WPF Matrix. The locals are captured by the lambda, so the values the COM call writes
 * into them are the ones returned.
 */
using Rendario.Applications.Common.Omp.Interface.HelperClasses;
using Rendario.Applications.Common.Uec;
using System;
using JalsaFen.Core.Utilities.Dispatchers;
using System.Windows.Media;
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.CalibrationsAccess
{
    internal class ServerCalibrationsTem6 : ServerCalibrations
    {
        /// <summary>
        /// Adds no state; every dependency is handed to the base class unchanged.
        /// </summary>
        internal ServerCalibrationsTem6(IDispatcher dispatcher, CalGetterRCW.ICalibrations iomCalibrations,
            IConfiguration configuration, IRecoverServerCalibrations recoverServerCalibrations,
            IUECNotifications uecNotifications) :
            base(dispatcher, iomCalibrations, configuration, recoverServerCalibrations, uecNotifications)
        { }

        /// <summary>
        /// The boolean from the COM call is passed straight back through InvokeWithRetry.
        /// </summary>
        public override bool GetIsCertified(CalGetterRCW.ModeTypes mode, int index, double nominalMagnification,
            CalGetterRCW.LensSeriesTypes lensSeries, CalGetterRCW.LorentzTypes lorentz, int highTension) =>
            InvokeWithRetry((cal) => cal.get_IsCertified(mode, index, nominalMagnification, lensSeries, lorentz, highTension));

        /// <inheritdoc />
        public override DateTime GetCalibrationDate(string cameraName, CalGetterRCW.CalibrationTypes calibrationType, CalGetterRCW.ModeTypes mode,
            int index, double nominalMagnification, CalGetterRCW.LensSeriesTypes lensSeries, CalGetterRCW.LorentzTypes lorentz, int highTension)
        {
            // The date parts start at 1 so the DateTime constructor below always gets valid
            // arguments; if the call writes none of them, the result is 01:01:01 on 1 January of
            // year 1.
            int year = 1;
            int month = 1;
            int day = 1;
            int hour = 1;
            int minute = 1;
            int second = 1;
            InvokeWithRetry((cal) => cal.GetCalibrationDate(cameraName, calibrationType, mode, index, nominalMagnification, lensSeries, lorentz, highTension,
                ref year, ref month, ref day, ref hour, ref minute, ref second));
            return new DateTime(year, month, day, hour, minute, second);
        }

        /// <inheritdoc />
        public override (int magnificationIndex, double nominalMagnification, double calibratedMagnification, double calibratedPixelSize)
            GetNearestMagnification(string cameraName, CalGetterRCW.ModeTypes mode, CalGetterRCW.LensSeriesTypes lensSeries,
            CalGetterRCW.LorentzTypes lorentz, int highTension, double desiredPixelSize)
        {
            // Zero is returned for every field that the COM call leaves unwritten.
            int magnificationIndex = 0;
            double nominalMagnification = 0;
            double calibratedMagnification = 0;
            double calibratedPixelSize = 0;

            InvokeWithRetry((cal) => cal.GetNearestMagnification(cameraName, mode, lensSeries, lorentz, highTension, desiredPixelSize, ref magnificationIndex, ref nominalMagnification,
                ref calibratedMagnification, ref calibratedPixelSize));

            return (magnificationIndex, nominalMagnification, calibratedMagnification, calibratedPixelSize);
        }

        /// <inheritdoc />
        public override Matrix GetReferenceMatrixOnCamera(string cameraName, CalGetterRCW.ModeTypes mode, int index, double nominalMagnification,
            CalGetterRCW.LensSeriesTypes lensSeries, CalGetterRCW.LorentzTypes lorentz, int highTension)
        {
            double m11 = 0;
            double m12 = 0;
            double m13 = 0;
            double m21 = 0;
            double m22 = 0;
            double m23 = 0;

            InvokeWithRetry((cal) => cal.GetReferenceMatrixOnCamera(cameraName, mode, index, nominalMagnification, lensSeries,
                lorentz, highTension, ref m11, ref m12, ref m13, ref m21, ref m22, ref m23));

            // The server gives a 2x3 matrix row by row, and System.Windows.Media.Matrix takes
            // (m11, m12, m21, m22, offsetX, offsetY), so the third column, m13 and m23, becomes
            // the translation.
            return new Matrix(m11, m12, m21, m22, m13, m23);
        }

        /// <inheritdoc />
        public override (double focusRatio, double opticsValue, double calibratedValue, double convergenceAngle) GetStemFocusCalibration(
            CalGetterRCW.ModeTypes mode, int highTension, bool intensity)
        {
            double focusRatio = 0;
            double opticsValue = 0;
            double calibratedValue = 0;
            double convergenceAngle = 0;

            // The intensity flag is forwarded to the server as it is; the four results arrive
            // through the ref locals.
            InvokeWithRetry((cal) => cal.GetStemFocusCalibration(mode, highTension, intensity, ref focusRatio, ref opticsValue, 
                ref calibratedValue, ref convergenceAngle));

            return (focusRatio, opticsValue, calibratedValue, convergenceAngle);
        }
    }
}
