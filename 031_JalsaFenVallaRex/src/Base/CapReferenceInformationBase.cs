using System;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Imaging.gen;
using Rendario.SharedObjects;
using JalsaFen.Core.Utilities.Extensions;
using JalsaFen.Core.Utilities.Interfaces;
using JalsaFen.Core.Utilities.Models;
using JalsaFen.VallaRex.Interfaces;
using JalsaFen.VallaRex.Interfaces.CameraCapabilities;

namespace JalsaFen.VallaRex.Base
{
    /// <summary>Base class for a capability reference information item.</summary>
    /// <typeparam name="TIOMIReferenceInformation">IOM's reference information type in the capability set .</typeparam>
    /// <seealso cref="JalsaFen.Core.Utilities.Models.CacheableModel" />
    /// <seealso cref="JalsaFen.VallaRex.Interfaces.CameraCapabilities.ICapReferenceInformation" />
    public abstract class CapReferenceInformationBase<TIOMIReferenceInformation> : CacheableModel,
        ICapReferenceInformation
        where TIOMIReferenceInformation : class
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CapReferenceInformationBase{TIOMIReferenceInformation}"/> class.
        /// </summary>
        /// <param name="disposeStack">The dispose stack.</param>
        /// <param name="platformAccess">The platform access.</param>
        /// <param name="iomReferenceInformation">The IOM reference information.</param>
        /// <exception cref="System.ArgumentNullException">
        /// TIOMIReferenceInformation - iomReferenceInformation
        /// </exception>
        protected CapReferenceInformationBase(IDisposeStack disposeStack, IPlatformAccess platformAccess,
            TIOMIReferenceInformation iomReferenceInformation) : base(disposeStack)
        {
            // Null checks run first, so derived getters can read IOMReferenceInformation and
            // PlatformAccess without testing for null.
            PlatformAccess = platformAccess.ThrowWhenNull(nameof(platformAccess));
            IOMReferenceInformation = iomReferenceInformation.ThrowWhenNull(nameof(iomReferenceInformation));
            // The logger is tagged with the concrete derived type from GetType(), not with this
            // base class.
            Log = new LogMessage(Constants.LogOriginator, GetType());
        }

        /// <summary>Gets a value indicating whether this instance is available.</summary>
        public abstract bool IsAvailable { get; }

        /// <summary>Gets the type of the reference data.</summary>
        public abstract ReferenceDataType Type { get; }

        /// <summary>Gets the description.</summary>
        public abstract string Description { get; }

        /// <summary>Gets the time stamp.</summary>
        public abstract DateTime TimeStamp { get; }

        /// <summary>Gets the reference image.</summary>
        public abstract IRawImage ReferenceImage { get; }

        /// <summary>Gets the platform access.</summary>
        protected IPlatformAccess PlatformAccess { get; }

        /// <summary>Gets the IOM reference information.</summary>
        protected TIOMIReferenceInformation IOMReferenceInformation { get; }

        /// <summary>Gets the logger.</summary>
        protected ILogMessage Log
        {
            // Assigned only in the constructor and never replaced, so all calls on one instance
            // log through the same LogMessage.
            get;
        }

        // Explicit interface property implementation to ICapReferenceInformation.Type.
        ReferenceDataType ICapReferenceInformation.Type =>
            COMUtils.Try(() => this.Type, typeof(CameraDetectorException), suppressThrow: true);

        // Explicit interface property implementation to ICapReferenceInformation.Description.
        string ICapReferenceInformation.Description =>
            COMUtils.Try(() => this.Description, typeof(CameraDetectorException), suppressThrow: true);

        // Explicit interface property implementation to ICapReferenceInformation.IsAvailable.
        bool ICapReferenceInformation.IsAvailable =>
            COMUtils.Try(() => this.IsAvailable, typeof(CameraDetectorException), suppressThrow: true);

        // Explicit interface property implementation to ICapReferenceInformation.TimeStamp.
        DateTime ICapReferenceInformation.TimeStamp =>
            COMUtils.Try(() => this.TimeStamp, typeof(CameraDetectorException), suppressThrow: true);

        // Explicit interface property implementation to ICapReferenceInformation.ReferenceImage.
        IRawImage ICapReferenceInformation.ReferenceImage =>
            COMUtils.Try(() => this.ReferenceImage, typeof(CameraDetectorException), suppressThrow: true);
    }
}
