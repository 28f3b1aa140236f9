/*
 * Exposes one IOM4 reference data set through four wrappers, each made by casting the same
 * IOMReferenceDataSet object to a different interface. Each wrapper is created inside a
 * CacheProperty call rather than in the constructor.
 */
using Iom4AcquisitionRCW;
using JalsaFen.VallaRex.Base;
using JalsaFen.VallaRex.Interfaces;
using JalsaFen.VallaRex.Interfaces.CameraCapabilities;

namespace JalsaFen.VallaRex.IOM4.CameraCapabilities
{
    public class CapReferenceDataSet : CapReferenceDataSetBase
    {
        /// <summary>
        /// An explicit cast throws InvalidCastException when the underlying object does not
        /// implement the target interface.
        /// </summary>
        protected override ICapReferenceInformation ReferenceInformation => CacheProperty(() => new CapReferenceInformation(DisposeStack, PlatformAccess, (IReferenceInformation)IOMReferenceDataSet));

        protected override ICapReferenceAcquisitionCameraParameters ReferenceAcquisitionCameraParameters => CacheProperty(() => new CapReferenceAcquisitionCameraParameters(DisposeStack, PlatformAccess, (IReferenceAcquisitionCameraParameters)IOMReferenceDataSet));

        protected override ICapReferenceAcquisitionControl ReferenceAcquisitionControl => CacheProperty(() => new CapReferenceAcquisitionControl(DisposeStack, (IAcquisitionControl)IOMReferenceDataSet));

        /// <summary>
        /// Unlike the other three wrappers, this one gets neither the dispose stack nor the
        /// platform access.
        /// </summary>
        protected override ICapAcquisitionOutput AcquisitionOutput => CacheProperty(() => new CapAcquisitionOutput((IAcquisitionOutput)IOMReferenceDataSet));

        public CapReferenceDataSet(IPlatformAccess platformAccess, object iomReferenceDataSet, bool releaseReferenceDataSet) : base(platformAccess, iomReferenceDataSet, releaseReferenceDataSet)
        {
        }
    }
}
