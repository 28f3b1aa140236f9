/*
 * Implements IServerCalibrations for the tests with just two working members:
 * GetActualMagnifications returns whatever Magnifications holds, and BasicTransformModeDecoupled
 * returns the input scaled by 2 in x and 3 in y. Both append one line naming their arguments to
 * Requests, so a test can assert exactly which call was made and with which mode. All other
 * members throw NotSupportedException, so any code under test that reaches them fails the test.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using CalGetterRCW;

namespace Rendario.Applications.Common.CalibrationsAccess.Tests
{
    /// <summary>
    /// The calibration server as the tests set it up: a magnification table and a vector transform,
    /// recording what it was asked for.
    /// </summary>
    internal sealed class FakeServerCalibrations : IServerCalibrations
    {
        /// <summary>
        /// Typed as object so that a test can supply the 12-row table or a one-dimensional array;
        /// it is returned unchanged, or as null if never set.
        /// </summary>
        public object Magnifications { get; set; }

        /// <summary>
        /// Kept in call order and never cleared; tests use Single, so a second call fails them.
        /// </summary>
        public List<string> Requests { get; } = new List<string>();

        /// <summary>
        /// Always reports a connection, so any connection check passes and the calls below are
        /// reached.
        /// </summary>
        public bool IsConnected => true;

        /// <summary>
        /// The server's mode arguments by value, as their names have aliases.
        /// </summary>
        public static string Describe(ModeTypes mode, LensSeriesTypes lensSeries, LorentzTypes lorentz, int highTension) =>
            $"mode {(int)mode} series {(int)lensSeries} lorentz {(int)lorentz} {highTension} kV";

        /// <summary>
        /// Logs the transform type and M11, M12, M21, M22, but not the offsets or refX and refY,
        /// and ignores the matrix for the result: (6, 8) becomes (12, 24).
        /// </summary>
        public (double vOutX, double vOutY) BasicTransformModeDecoupled(BasicTransformTypes type, Matrix matrix, double vInX, double vInY, double refX,
            double refY, ModeTypes mode, LensSeriesTypes lensSeries, LorentzTypes lorentz, int highTension)
        {
            Requests.Add($"{type} {matrix.M11} {matrix.M12} {matrix.M21} {matrix.M22} {Describe(mode, lensSeries, lorentz, highTension)}");
            return (vInX * 2, vInY * 3);
        }

        public object GetActualMagnifications(string cameraName, ModeTypes mode, LensSeriesTypes lensSeries, LorentzTypes lorentz, int highTension)
        {
            // The line starts with the camera name, followed by the same Describe text used in
            // ServerMode.
            Requests.Add($"{cameraName} {Describe(mode, lensSeries, lorentz, highTension)}");
            return Magnifications;
        }

        /// <summary>
        /// Throws when called, so the conversion tests can only pass through the mode-decoupled
        /// variant above.
        /// </summary>
        public (double vOutX, double vOutY) BasicTransform(BasicTransformTypes type, Matrix matrix, double vInX, double vInY, double refX, double refY) => throw new NotSupportedException();
        public (double vx, double vy) GetCameraPixelSize(string cameraName) => throw new NotSupportedException();
        public (double positionX, double positionY) GetCameraPosition(string cameraName) => throw new NotSupportedException();
        public (int magnificationIndex, double nominalMagnification, double calibratedMagnification, double calibratedPixelSize) GetNearestMagnification(
            string cameraName, ModeTypes mode, LensSeriesTypes lensSeries, LorentzTypes lorentz, int highTension, double desiredPixelSize) => throw new NotSupportedException();
        public (double x, double y) GetPhysicalPixelSize(string cameraName, ModeTypes mode, int index, double nominalMagnification, LensSeriesTypes lensSeries,
            LorentzTypes lorentz, int highTension) => throw new NotSupportedException();
        /// <summary>
        /// Throws, so conversions in the tests have to rely on the reference transform passed in or
        /// stored on the image.
        /// </summary>
        public Matrix GetReferenceMatrix() => throw new NotSupportedException();
        public Matrix GetReferenceMatrixOnCamera(string cameraName, ModeTypes mode, int index, double nominalMagnification, LensSeriesTypes lensSeries,
            LorentzTypes lorentz, int highTension) => throw new NotSupportedException();
        public void ReadCalibrations() => throw new NotSupportedException();
        public (double vOutX, double vOutY) Transform(TransformTypes type, double vInX, double vInY, double refX, double refY) => throw new NotSupportedException();
        public double GetActualMagnification(string cameraName, ModeTypes mode, int index, double nominalMagnification, LensSeriesTypes lensSeries,
            LorentzTypes lorentz, int highTension) => throw new NotSupportedException();
        public double GetActualTemRotation(string cameraName, ModeTypes mode, int index, double nominalMagnification, LensSeriesTypes lensSeries,
            LorentzTypes lorentz, int highTension) => throw new NotSupportedException();
        public double GetBeamTiltStep(ModeTypes mode, LorentzTypes lorentz) => throw new NotSupportedException();
        public double GetCameraMagnificationFactor(string cameraName) => throw new NotSupportedException();
        public double GetCameraRotation(string cameraName) => throw new NotSupportedException();
        public double GetCountsToElectrons(string cameraName, int binning, int highTension) => throw new NotSupportedException();
        /// <summary>
        /// Throws too, so the IsCalibrated check in the magnification test has to be answered
        /// without this call.
        /// </summary>
        public CalibrationStatus GetIsCalibrated(CalibrationTypes calibrationType, string cameraName, ModeTypes mode, int index, double nominalMagnification,
            LensSeriesTypes lensSeries, LorentzTypes lorentz, int highTension) => throw new NotSupportedException();
        public bool GetIsCertified(ModeTypes mode, int index, double nominalMagnification, LensSeriesTypes lensSeries, LorentzTypes lorentz, int highTension) =>
            throw new NotSupportedException();
        public DateTime GetCalibrationDate(string cameraName, CalibrationTypes calibrationType, ModeTypes mode, int index, double nominalMagnification,
            LensSeriesTypes lensSeries, LorentzTypes lorentz, int highTension) => throw new NotSupportedException();
        public (double focusRatio, double opticsValue, double calibratedValue, double convergenceAngle) GetStemFocusCalibration(ModeTypes mode, int highTension,
            bool intensity) => throw new NotSupportedException();
    }
}
