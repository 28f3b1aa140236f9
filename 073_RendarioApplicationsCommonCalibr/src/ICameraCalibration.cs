/*
 * Declares camera calibration queries of two kinds: per-camera values looked up by camera name,
 * and magnification-dependent values looked up through an IMicroscopeImagingContext. The
 * magnification lists and nearest-magnification lookups take an OpticalModeFilter, which chooses
 * between all optical modes and only the context's mode. Some overloads also take a
 * MagnificationSelectionFilter, which can leave out holography magnifications.
 */
using System.Collections.Generic;
using System.Drawing;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.CalibrationsAccess
{
    /// <summary>
    /// Camera calibrations: pixel sizes, rotation, position and the calibrated magnifications of a camera.
    /// </summary>
    public interface ICameraCalibration
    {
        SizeF GetCameraPixelSize(string cameraName);

        SizeF GetPhysicalPixelSize(IMicroscopeImagingContext context);

        double GetCameraRotation(string cameraName);

        double GetCalibratedMagnification(IMicroscopeImagingContext context);

        /// <summary>
        /// The filter defaults to All, so the short form searches the magnifications of every
        /// optical mode. The next overload adds the selection filter.
        /// </summary>
        CalibratedMagnification GetNearestCalibratedMagnification(IMicroscopeImagingContext context, int nominalValue, OpticalModeFilter filter = OpticalModeFilter.All);

        CalibratedMagnification GetNearestCalibratedMagnification(IMicroscopeImagingContext context, int nominalValue, OpticalModeFilter filter, MagnificationSelectionFilter magFilter);

        List<CalibratedMagnification> GetCalibratedMagnifications(IMicroscopeImagingContext context, OpticalModeFilter filter);

        List<CalibratedMagnification> GetCalibratedMagnifications(IMicroscopeImagingContext context, OpticalModeFilter filter, MagnificationSelectionFilter magFilter);

        List<CalibratedMagnification> GetCalibratedMagnifications(IMicroscopeImagingContext context);

        PointF GetCameraPosition(string cameraName);

        /// <summary>
        /// The electron conversion depends on the camera, its binning and the high tension
        /// together.
        /// </summary>
        double GetCountsToElectrons(string cameraName, int binning, int highTension);

        double GetCameraMagnificationFactor(string cameraName);

        bool IsCalibrated(IMicroscopeImagingContext context, CameraCalibrationType calType);

        /// <summary>
        /// Gives back two results through out parameters: the calibrated magnification nearest to a
        /// wanted pixel size, and the calibrated pixel size at that magnification.
        /// </summary>
        void GetNearestMagnification(IMicroscopeImagingContext context, double desiredPixelSize, out CalibratedMagnification magnification, out double calibratedPixelSize);

        /// <summary>
        /// Scales a pixel vector between the given image size and the FluCam reference image size.
        /// ScaleFromFluCamReferenceImageSize below converts in the opposite direction.
        /// </summary>
        SizeF ScaleToFluCamReferenceImageSize(SizeF pixelVector, Size imageSize);

        SizeF ScaleFromFluCamReferenceImageSize(SizeF pixelVector, Size imageSize);

        CalibratedMagnification GetCalibratedMagnification(int magIndex, IMicroscopeImagingContext context);

        /// <summary>
        /// correctPixelSize defaults to true.
        /// </summary>
        void FixMicroscopeImageFluCamPixelSize(MicroscopeImage microscopeImage, bool correctPixelSize = true);
    }
}
