/*
 * Adapts an IOM4 reference acquisition camera parameters object to the members of the base class.
 * The input range and the defaults go through extension methods inside CacheProperty and come back
 * as local types. Intensity measurement, exposure time and the averaging count read and write the
 * IOM4 object directly on every access.
 */
using Iom4AcquisitionRCW;
using JalsaFen.Core.Utilities.Interfaces;
using JalsaFen.VallaRex.Base;
using JalsaFen.VallaRex.Interfaces;
using JalsaFen.VallaRex.Interfaces.CameraCapabilities;
using JalsaFen.VallaRex.IOM4.Extensions;

namespace JalsaFen.VallaRex.IOM4.CameraCapabilities
{
    public class CapReferenceAcquisitionCameraParameters : CapReferenceAcquisitionCameraParametersBase<IReferenceAcquisitionCameraParameters>
    {
        public CapReferenceAcquisitionCameraParameters(IDisposeStack disposeStack, IPlatformAccess platformAccess, IReferenceAcquisitionCameraParameters iomReferenceAcquisitionCameraParameters)
            : base(disposeStack, platformAccess, iomReferenceAcquisitionCameraParameters)
        {
        }

        /// <summary>
        /// Returns the local input range type made by the extension method, not the IOM4 range
        /// object itself.
        /// </summary>
        protected override ICapReferenceAcquisitionCameraInputRange CameraInputRange => CacheProperty(() => IOMReferenceAcquisitionCameraParameters.InputRange.ToCapReferenceAcquisitionCameraInputRange());

        protected override ICapReferenceAcquisitionCameraDefaults CameraDefaults => CacheProperty(() => IOMReferenceAcquisitionCameraParameters.Defaults.ToReferenceAcquisitionCameraDefaults());

        /// <summary>
        /// These setters write straight to the IOM4 object with no CacheProperty wrapping, so a get
        /// after a set reads the value back from IOM4.
        /// </summary>
        protected override bool IntensityMeasurement { get => IOMReferenceAcquisitionCameraParameters.IntensityMeasurement; set => IOMReferenceAcquisitionCameraParameters.IntensityMeasurement = value; }

        protected override double ExposureTime { get => IOMReferenceAcquisitionCameraParameters.ExposureTime; set => IOMReferenceAcquisitionCameraParameters.ExposureTime = value; }

        protected override int NumberOfAcquisitionsToAverage { get => IOMReferenceAcquisitionCameraParameters.NumberOfAcquisitionsToAverage; set => IOMReferenceAcquisitionCameraParameters.NumberOfAcquisitionsToAverage = value; }
    }
}
