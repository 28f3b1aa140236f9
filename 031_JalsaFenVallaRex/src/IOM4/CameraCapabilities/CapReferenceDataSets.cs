/*
 * Wraps the IOM4 reference data sets collection and answers, per data type, whether reference data
 * is required and which data sets exist. Each local data type is converted to its IOM4 value and
 * then to int before use.
 */
using Iom4AcquisitionRCW;
using System.Linq;
using JalsaFen.Core.Utilities.Interfaces;
using JalsaFen.VallaRex.Base;
using JalsaFen.VallaRex.Interfaces;
using JalsaFen.VallaRex.Interfaces.CameraCapabilities;
using ReferenceDataType = JalsaFen.VallaRex.Interfaces.CameraCapabilities.ReferenceDataType;
using JalsaFen.VallaRex.IOM4.Extensions;

namespace JalsaFen.VallaRex.IOM4.CameraCapabilities
{
    public class CapReferenceDataSets : CapReferenceDataSetsBase<IReferenceDataSets>
    {
        public CapReferenceDataSets(IDisposeStack disposeStack, IPlatformAccess platformAccess, IReferenceDataSets iomReferenceDataSets) : base(disposeStack, platformAccess, iomReferenceDataSets)
        {
        }

        /// <summary>
        /// Always true here; when the camera lacks the interface, CapReferenceDataSetsUtils returns
        /// the unavailable instance instead.
        /// </summary>
        protected override bool IsAvailable => true;

        protected override bool RequiresReferenceData(ReferenceDataType referenceDataType) =>
            CacheProperty(() => IOMReferenceDataSets[(int)referenceDataType.ToIomReferenceDataType()], $"{nameof(RequiresReferenceData)}_{referenceDataType}");

        /// <summary>
        /// The result is cast to object[], and each element is wrapped with releaseReferenceDataSet
        /// set to true. The key includes the data type, so each type gets a separate key.
        /// </summary>
        protected override ICapReferenceDataSet[] ReferenceDataSets(ReferenceDataType referenceDataType) =>
            CacheProperty(() => ((object[])IOMReferenceDataSets.ReferenceDataSets((int)referenceDataType.ToIomReferenceDataType())).Select(x => (ICapReferenceDataSet)new CapReferenceDataSet(PlatformAccess, x, true)).ToArray(), $"{nameof(ReferenceDataSets)}_{referenceDataType}");
    }
}
