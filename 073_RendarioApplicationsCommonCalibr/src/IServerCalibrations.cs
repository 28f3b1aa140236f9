/*
 * Declares the calls into the calibration server through the CalGetterRCW interop types. Results
 * come back as tuples, doubles and System.Windows.Media.Matrix values rather than out parameters.
 * Many queries take the same key in the same order: camera name, mode, magnification index,
 * nominal magnification, lens series, Lorentz setting and high tension. These arguments mirror
 * fields of IMicroscopeImagingContext.
 */
using System;
using System.Windows.Media;
using CalGetterRCW;

namespace Rendario.Applications.Common.CalibrationsAccess
{
    /// <summary>
    /// The calibration server (calgetter.exe) as CalibrationsAccess calls it: each call runs on the server's thread and is retried once after a recovery.
    /// </summary>
    internal interface IServerCalibrations
    {
        bool IsConnected { get; }

        (double vOutX, double vOutY) BasicTransform(BasicTransformTypes type, Matrix matrix, double vInX, double vInY, double refX, double refY);

        (double vOutX, double vOutY) BasicTransformModeDecoupled(BasicTransformTypes type, Matrix matrix, double vInX, double vInY, double refX,
            double refY, ModeTypes mode, LensSeriesTypes lensSeries, LorentzTypes lorentz, int highTension);

        (double vx, double vy) GetCameraPixelSize(string cameraName);

        (double positionX, double positionY) GetCameraPosition(string cameraName);

        (int magnificationIndex, double nominalMagnification, double calibratedMagnification, double calibratedPixelSize) GetNearestMagnification(
            string cameraName, ModeTypes mode, LensSeriesTypes lensSeries, LorentzTypes lorentz, int highTension, double desiredPixelSize);

        (double x, double y) GetPhysicalPixelSize(string cameraName, ModeTypes mode, int index, double nominalMagnification, LensSeriesTypes lensSeries,
            LorentzTypes lorentz, int highTension);

        /// <summary>
        /// Takes no arguments and returns the general reference matrix. GetReferenceMatrixOnCamera
        /// returns the matrix for one camera and optical state.
        /// </summary>
        Matrix GetReferenceMatrix();

        Matrix GetReferenceMatrixOnCamera(string cameraName, ModeTypes mode, int index, double nominalMagnification, LensSeriesTypes lensSeries,
            LorentzTypes lorentz, int highTension);

        void ReadCalibrations();

        (double vOutX, double vOutY) Transform(TransformTypes type, double vInX, double vInY, double refX, double refY);

        /// <summary>
        /// Takes the full key, including both the magnification index and the nominal
        /// magnification.
        /// </summary>
        double GetActualMagnification(string cameraName, ModeTypes mode, int index, double nominalMagnification, LensSeriesTypes lensSeries,
            LorentzTypes lorentz, int highTension);

        /// <summary>
        /// Returns object rather than a typed collection, so the caller has to unpack the result's
        /// real type itself.
        /// </summary>
        object GetActualMagnifications(string cameraName, ModeTypes mode, LensSeriesTypes lensSeries, LorentzTypes lorentz, int highTension);

        double GetActualTemRotation(string cameraName, ModeTypes mode, int index, double nominalMagnification, LensSeriesTypes lensSeries,
            LorentzTypes lorentz, int highTension);

        /// <summary>
        /// The beam tilt step depends only on the mode and the Lorentz setting.
        /// </summary>
        double GetBeamTiltStep(ModeTypes mode, LorentzTypes lorentz);

        double GetCameraMagnificationFactor(string cameraName);

        double GetCameraRotation(string cameraName);

        double GetCountsToElectrons(string cameraName, int binning, int highTension);

        /// <summary>
        /// Returns the interop CalibrationStatus rather than a bool, so each caller decides which
        /// status values count as calibrated.
        /// </summary>
        CalibrationStatus GetIsCalibrated(CalibrationTypes calibrationType, string cameraName, ModeTypes mode, int index, double nominalMagnification,
            LensSeriesTypes lensSeries, LorentzTypes lorentz, int highTension);

        /// <summary>
        /// Certification is keyed only by the optical state, with no camera name and no calibration
        /// type.
        /// </summary>
        bool GetIsCertified(ModeTypes mode, int index, double nominalMagnification, LensSeriesTypes lensSeries, LorentzTypes lorentz, int highTension);

        /// <summary>
        /// Here the calibration type comes after the camera name, whereas in GetIsCalibrated it
        /// comes first. Because the two argument types differ, swapping them does not compile.
        /// </summary>
        DateTime GetCalibrationDate(string cameraName, CalibrationTypes calibrationType, ModeTypes mode, int index, double nominalMagnification,
            LensSeriesTypes lensSeries, LorentzTypes lorentz, int highTension);

        (double focusRatio, double opticsValue, double calibratedValue, double convergenceAngle) GetStemFocusCalibration(ModeTypes mode, int highTension,
            bool intensity);
    }
}
