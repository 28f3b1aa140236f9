using Iom4AcquisitionRCW;
using JalsaFen.VallaRex.IOM4.CameraCapabilities;
using JalsaFen.VallaRex.Interfaces.CameraCapabilities;

namespace JalsaFen.VallaRex.IOM4.Extensions
{
    /// <summary>
    /// Provides extension methods to convert IOM4 reference acquisition camera parameters to its JalsaFen OMP counterparts,
    /// and vice versa.
    /// </summary>
    public static class ReferenceAcquisitionCameraParametersConversions
    {
        /// <summary>
        /// Converts <paramref name="cameraDefaults"/> into an instance of <see cref="ICapReferenceAcquisitionCameraDefaults"/>.
        /// </summary>
        public static ICapReferenceAcquisitionCameraDefaults ToReferenceAcquisitionCameraDefaults(
            this ReferenceAcquisitionCameraDefaults cameraDefaults)
        {
            // Each field is copied across without scaling, clamping or unit conversion, so both
            // sides must use the same units for exposure time and the same meaning for the
            // acquisition count.
            return new CapReferenceAcquisitionCameraDefaults()
            {
                DefaultExposureTime = cameraDefaults.defaultExposureTime,
                NumberOfAcquisitions = cameraDefaults.numberOfAcquisitions
            };
        }

        /// <summary>
        /// Converts <paramref name="cameraInputRange"/> into an instance of <see cref="ICapReferenceAcquisitionCameraInputRange"/>.
        /// </summary>
        public static ICapReferenceAcquisitionCameraInputRange ToCapReferenceAcquisitionCameraInputRange(
            this ReferenceAcquisitionCameraInputRange cameraInputRange)
        {
            // Every field is copied one to one, so minimum and maximum bounds arrive exactly as
            // the instrument reports them and no ordering between them is checked here. A field
            // added to either side must be mapped by hand, because nothing will flag one that is
            // left out.
            return new CapReferenceAcquisitionCameraInputRange()
            {
                AreaFactor = cameraInputRange.areaFactor,
                MaximumDoseRate = cameraInputRange.maximumDoseRate,
                MaximumIntensity = cameraInputRange.maximumIntensity,
                MaximumTotalDose = cameraInputRange.maximumTotalDose,
                MinimumDoseRate = cameraInputRange.minimumDoseRate,
                MinimumIntensity = cameraInputRange.minimumIntensity,
                MinimumTotalDose = cameraInputRange.minimumTotalDose,
                RangeGroup = cameraInputRange.rangeGroup,
                SupportsDoseRate = cameraInputRange.supportsDoseRate,
                SupportsTotalDose = cameraInputRange.supportsTotalDose,
            };
        }
    }
}
