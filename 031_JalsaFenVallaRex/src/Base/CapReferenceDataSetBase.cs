using Rendario.SharedObjects;
using JalsaFen.Core.Utilities.Extensions;
using JalsaFen.Core.Utilities.Models;
using JalsaFen.VallaRex.Interfaces;
using JalsaFen.VallaRex.Interfaces.CameraCapabilities;

namespace JalsaFen.VallaRex.Base
{
    /// <summary>Base class for a capability reference data set.</summary>
    /// <seealso cref="JalsaFen.Core.Utilities.Models.CacheableModel" />
    /// <seealso cref="JalsaFen.VallaRex.Interfaces.CameraCapabilities.ICapReferenceDataSet" />
    public abstract class CapReferenceDataSetBase : CacheableModel, ICapReferenceDataSet
    {
        /// <summary>Gets the reference information.</summary>
        protected abstract ICapReferenceInformation ReferenceInformation { get; }

        /// <summary>Gets the reference acquisition camera parameters.</summary>
        protected abstract ICapReferenceAcquisitionCameraParameters ReferenceAcquisitionCameraParameters { get; }

        /// <summary>Gets the reference acquisition control.</summary>
        protected abstract ICapReferenceAcquisitionControl ReferenceAcquisitionControl { get; }

        /// <summary>Gets the acquisition output.</summary>
        protected abstract ICapAcquisitionOutput AcquisitionOutput { get; }

        /// <summary>
        /// Wraps <paramref name="iomReferenceDataSet"/>; with <paramref name="releaseReferenceDataSet"/> set, its COM
        /// instance is released when this set is disposed.
        /// </summary>
        protected CapReferenceDataSetBase(IPlatformAccess platformAccess, object iomReferenceDataSet, bool releaseReferenceDataSet)
        {
            PlatformAccess = platformAccess.ThrowWhenNull(nameof(platformAccess));
            IOMReferenceDataSet = iomReferenceDataSet.ThrowWhenNull(nameof(iomReferenceDataSet));
            if (releaseReferenceDataSet)
            {
                DisposeStack.Push(new JalsaFen.Core.Utilities.Dispose.DisposableAction(iomReferenceDataSet.ReleaseCOMInstance));
            }
        }

        /// <summary>Gets the platform access.</summary>
        protected IPlatformAccess PlatformAccess { get; }

        /// <summary>Gets the IOM reference data set.</summary>
        protected object IOMReferenceDataSet { get; }

        // Explicit interface property implementation to ICapReferenceDataSet.ReferenceInformation.
        ICapReferenceInformation ICapReferenceDataSet.ReferenceInformation =>
            this.ReferenceInformation;

        // Explicit interface property implementation to
        // ICapReferenceDataSet.ReferenceAcquisitionCameraParameters.
        ICapReferenceAcquisitionCameraParameters ICapReferenceDataSet.ReferenceAcquisitionCameraParameters =>
            this.ReferenceAcquisitionCameraParameters;

        // Explicit interface property implementation to
        // ICapReferenceDataSet.ReferenceAcquisitionControl.
        ICapReferenceAcquisitionControl ICapReferenceDataSet.ReferenceAcquisitionControl =>
            this.ReferenceAcquisitionControl;

        // Explicit interface property implementation to ICapReferenceDataSet.AcquisitionOutput.
        ICapAcquisitionOutput ICapReferenceDataSet.AcquisitionOutput =>
            this.AcquisitionOutput;
    }
}
