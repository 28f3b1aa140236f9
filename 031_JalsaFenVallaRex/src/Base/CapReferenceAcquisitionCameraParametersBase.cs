using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Interface;
using JalsaFen.Core.Utilities.Extensions;
using JalsaFen.Core.Utilities.Interfaces;
using JalsaFen.Core.Utilities.Models;
using JalsaFen.VallaRex.Interfaces;
using JalsaFen.VallaRex.Interfaces.CameraCapabilities;

namespace JalsaFen.VallaRex.Base
{
    /// <summary>
    /// Provides a capability that abstracts the reference acquisition camera parameters.
    /// </summary>
    /// <seealso cref="JalsaFen.Core.Utilities.Models.CacheableModel" />
    /// <seealso cref="JalsaFen.VallaRex.Interfaces.CameraCapabilities.ICapReferenceAcquisitionCameraParameters" />
    public abstract class CapReferenceAcquisitionCameraParametersBase<TIOMIReferenceAcquisitionCameraParameters> : CacheableModel, ICapReferenceAcquisitionCameraParameters
        where TIOMIReferenceAcquisitionCameraParameters : class
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="CapReferenceAcquisitionCameraParametersBase{TIOMIReferenceAcquisitionCameraParameters}" /> class.
        /// </summary>
        /// <param name="disposeStack">[Business Rule] Ensures that whenever 'this' gets disposed, this instance will be disposed as well.</param>
        /// <param name="platformAccess">The platform access.</param>
        /// <param name="iomReferenceAcquisitionCameraParameters">The iom reference acquisition camera parameters.</param>
        protected CapReferenceAcquisitionCameraParametersBase(IDisposeStack disposeStack, IPlatformAccess platformAccess, TIOMIReferenceAcquisitionCameraParameters iomReferenceAcquisitionCameraParameters) : base(disposeStack)
        {
            // Both dependencies are checked here, so a null argument fails at construction rather
            // than on the first camera call. Subclasses can rely on PlatformAccess and
            // IOMReferenceAcquisitionCameraParameters being non-null.
            PlatformAccess = platformAccess.ThrowWhenNull(nameof(platformAccess));
            // The generic type is constrained to class only so that the null check applies. The
            // object is held as given, and subclasses reach the hardware through it.
            IOMReferenceAcquisitionCameraParameters = iomReferenceAcquisitionCameraParameters.ThrowWhenNull(nameof(iomReferenceAcquisitionCameraParameters));
            // The log is tagged with the runtime type from GetType, so entries name the concrete
            // camera subclass rather than this base class.
            Log = new Rendario.Applications.Common.Logging.LogMessage(Constants.LogOriginator, GetType());
        }

        #endregion

        #region Access

        /// <summary>
        /// Gets the platform access.
        /// </summary>
        /// <value>
        /// The platform access.
        /// </value>
        protected IPlatformAccess PlatformAccess { get; }

        /// <summary>
        /// Gets the iom reference acquisition camera parameters.
        /// </summary>
        /// <value>
        /// The iom reference acquisition camera parameters.
        /// </value>
        protected TIOMIReferenceAcquisitionCameraParameters IOMReferenceAcquisitionCameraParameters { get; }

        /// <summary>
        /// Gets the log.
        /// </summary>
        /// <value>
        /// The log.
        /// </value>
        protected Rendario.Applications.Common.Logging.ILogMessage Log { get; }

        #endregion

        #region Cross-Cutting Concerns

        /// <summary>
        /// Gets the camera the reference input range, which is specifing the min and max values of the parameters
        /// </summary>
        protected abstract ICapReferenceAcquisitionCameraInputRange CameraInputRange { get; }

        /// <summary>
        /// Gets the camera the reference defaults for the exposure time and number of acquisitions to average
        /// </summary>
        protected abstract ICapReferenceAcquisitionCameraDefaults CameraDefaults { get; }

        /// <summary>
        /// Gets or sets a value indicating whether [intensity measurement].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [intensity measurement]; otherwise, <c>false</c>.
        /// </value>
        protected abstract bool IntensityMeasurement { get; set; }

        /// <summary>
        /// Gets or sets the exposure time.
        /// </summary>
        /// <value>
        /// The exposure time.
        /// </value>
        protected abstract double ExposureTime { get; set; }

        /// <summary>
        /// Gets or sets the number of acquisitions to average.
        /// </summary>
        /// <value>
        /// The number of acquisitions to average.
        /// </value>
        protected abstract int NumberOfAcquisitionsToAverage { get; set; }

        #endregion

        #region ICapReferenceAcquisitionCameraParameters

        /// <summary>
        /// Gets the camera input range
        /// </summary>
        ICapReferenceAcquisitionCameraInputRange ICapReferenceAcquisitionCameraParameters.CameraInputRange => COMUtils.Try(() => CameraInputRange, typeof(CameraDetectorException));

        /// <summary>
        /// Gets the camera defaults
        /// </summary>
        ICapReferenceAcquisitionCameraDefaults ICapReferenceAcquisitionCameraParameters.CameraDefaults => COMUtils.Try(() => CameraDefaults, typeof(CameraDetectorException));

        /// <summary>
        /// Gets or sets a value indicating whether [intensity measurement].
        /// </summary>
        bool ICapReferenceAcquisitionCameraParameters.IntensityMeasurement
        {
            // Explicit interface members route every read through COMUtils.Try with
            // CameraDetectorException as the target type. Callers of the interface therefore see
            // camera errors as that exception type, while subclasses work with the protected
            // abstract members directly.
            get => COMUtils.Try(() => IntensityMeasurement, typeof(CameraDetectorException));
            // A setter goes through the same wrapper as the getter, so a rejected write is
            // reported to interface callers the same way as a failed read.
            set => COMUtils.Try(() => IntensityMeasurement = value, typeof(CameraDetectorException));
        }

        /// <summary>
        /// Gets or sets the exposure time.
        /// </summary>
        double ICapReferenceAcquisitionCameraParameters.ExposureTime
        {
            // Exposure time is passed through unchanged in both directions. Nothing here checks it
            // against CameraInputRange, so any range enforcement rests with the subclass or the
            // device.
            get => COMUtils.Try(() => ExposureTime, typeof(CameraDetectorException));
            // The value is forwarded as given, so a value outside the input range reaches the
            // subclass setter unchanged.
            set => COMUtils.Try(() => ExposureTime = value, typeof(CameraDetectorException));
        }

        /// <summary>
        /// Gets or sets the number of acquisitions to average.
        /// </summary>
        int ICapReferenceAcquisitionCameraParameters.NumberOfAcquisitionsToAverage
        {
            // The averaging count is likewise not clamped or validated here. Zero or negative
            // values reach the subclass setter, and any error it raises comes back through the
            // CameraDetectorException wrapper.
            get => COMUtils.Try(() => NumberOfAcquisitionsToAverage, typeof(CameraDetectorException));
            // As with exposure time, the count is forwarded as given and is not checked against
            // CameraDefaults or CameraInputRange.
            set => COMUtils.Try(() => NumberOfAcquisitionsToAverage = value, typeof(CameraDetectorException));
        }

        #endregion
    }
}
