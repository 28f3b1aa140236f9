/*
 * Holds string keys for custom properties that describe calibration image size and camera details,
 * so readers and writers share one spelling.
 */
namespace Rendario.SharedObjects
{
    public static class CustomPropertyKeys
    {
        public const string CalibrationImageSizeCustomPropertyKey = "CalibrationImageSize";
        /// <summary>
        /// The Width and Height keys carry no calibration prefix.
        /// </summary>
        public const string CalibrationImageSizeWidthCustomPropertyKey = "Width";
        public const string CalibrationImageSizeHeightCustomPropertyKey = "Height";
        
        public const string CameraCustomPropertyKey = "Camera";
        public const string CameraLocationCustomPropertyKey = "Location";
        public const string CameraPreExposureSupportedCustomPropertyKey = "PreExposureSupported";
    }
}
