using System;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;
using JalsaFen.Core.Utilities.Extensions;
using JalsaFen.Core.Utilities.Interfaces;
using JalsaFen.Core.Utilities.Models;
using JalsaFen.VallaRex.Interfaces;
using JalsaFen.VallaRex.Interfaces.CameraCapabilities;

namespace JalsaFen.VallaRex.Base
{
    /// <summary>Base class for the top-level capability reference data sets.</summary>
    /// <typeparam name="TIOMIReferenceDataSets">IOM's reference data set type in the capability set .</typeparam>
    /// <seealso cref="JalsaFen.Core.Utilities.Models.CacheableModel" />
    /// <seealso cref="JalsaFen.VallaRex.Interfaces.CameraCapabilities.ICapReferenceDataSets" />
    public abstract class CapReferenceDataSetsBase<TIOMIReferenceDataSets> : CacheableModel, ICapReferenceDataSets
        where TIOMIReferenceDataSets : class
    {
        /// <summary>Initializes a new instance of the <see cref="CapReferenceDataSetsBase{TIOMIReferenceDataSets}"/> class.</summary>
        /// <param name="disposeStack">The dispose stack.</param>
        /// <param name="platformAccess">The platform access.</param>
        /// <param name="iomReferenceDataSets">The IOM reference data sets.</param>
        /// <exception cref="System.ArgumentNullException">TIOMIReferenceDataSets - iomReferenceDataSets</exception>
        protected CapReferenceDataSetsBase(IDisposeStack disposeStack, IPlatformAccess platformAccess,
            TIOMIReferenceDataSets iomReferenceDataSets) : base(disposeStack)
        {
            // Both constructor arguments are checked before anything else is stored, so a derived
            // class can rely on PlatformAccess and IOMReferenceDataSets never being null once
            // construction completes.
            PlatformAccess = platformAccess.ThrowWhenNull(nameof(platformAccess));
            IOMReferenceDataSets = iomReferenceDataSets.ThrowWhenNull(nameof(iomReferenceDataSets));
            // GetType() gives the concrete derived type rather than this base class, so log
            // entries name the actual capability implementation.
            Log = new LogMessage(Constants.LogOriginator, GetType());
        }

        /// <summary>Gets a value indicating whether this instance is available.</summary>
        protected abstract bool IsAvailable { get; }

        /// <summary>Determines whether [requires reference data] [the specified reference data type].</summary>
        /// <param name="referenceDataType">Type of the reference data.</param>
        protected abstract bool RequiresReferenceData(ReferenceDataType referenceDataType);

        /// <summary>Gets the reference data sets.</summary>
        /// <param name="referenceDataType">Type of the reference data.</param>
        protected abstract ICapReferenceDataSet[] ReferenceDataSets(ReferenceDataType referenceDataType);

        /// <summary>Gets the platform access.</summary>
        protected IPlatformAccess PlatformAccess { get; }

        /// <summary>Gets the IOM reference data sets.</summary>
        protected TIOMIReferenceDataSets IOMReferenceDataSets { get; }

        /// <summary>Gets the logger.</summary>
        protected ILogMessage Log
        {
            // Get-only and set once in the constructor, so every member of a derived class shares
            // the same logger for the lifetime of the instance.
            get;
        }

        // Explicit interface property implementation to ICapReferenceDataSets.IsAvailable.
        bool ICapReferenceDataSets.IsAvailable =>
            IsAvailable;

        // Explicit interface method implementation to ICapReferenceDataSets.RequiresReferenceData.
        bool ICapReferenceDataSets.RequiresReferenceData(ReferenceDataType referenceDataType)
        {
            // Only CameraDetectorException is caught here, with suppressThrow set, so a detector
            // failure does not reach the caller through the interface; other exception types are
            // not covered by this filter. Derived implementations of RequiresReferenceData may
            // throw it directly.
            return COMUtils.Try(() => RequiresReferenceData(referenceDataType), typeof(CameraDetectorException),
                suppressThrow: true);
        }

        // Explicit interface method implementation to ICapReferenceDataSets.ReferenceDataSets.
        ICapReferenceDataSet[] ICapReferenceDataSets.ReferenceDataSets(ReferenceDataType referenceDataType)
        {
            // Same detector-error handling as RequiresReferenceData. When the exception is
            // suppressed, the caller gets whatever COMUtils.Try yields instead of an array, so
            // callers must tolerate a result that is not a populated array.
            return COMUtils.Try(() => ReferenceDataSets(referenceDataType), typeof(CameraDetectorException),
                suppressThrow: true);
        }
    }
}
