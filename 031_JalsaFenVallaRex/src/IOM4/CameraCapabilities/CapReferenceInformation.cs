/*
 * Presents one IOM4 reference information object through the base class, reading each value inside
 * a CacheProperty call.
 */
using Rendario.Imaging.gen;
using Iom4AcquisitionRCW;
using System;
using JalsaFen.Core.Utilities.Interfaces;
using JalsaFen.VallaRex.Base;
using JalsaFen.VallaRex.Interfaces;
using JalsaFen.VallaRex.Interfaces.CameraCapabilities;
using ReferenceDataType = JalsaFen.VallaRex.Interfaces.CameraCapabilities.ReferenceDataType;

namespace JalsaFen.VallaRex.IOM4.CameraCapabilities
{
    public class CapReferenceInformation : CapReferenceInformationBase<IReferenceInformation>
    {
        public CapReferenceInformation(IDisposeStack disposeStack, IPlatformAccess platformAccess, IReferenceInformation iomReferenceInformation)
            : base(disposeStack, platformAccess, iomReferenceInformation)
        {
        }

        /// <summary>
        /// Casts the IOM4 type straight to the local enum and keeps its numeric value, whereas
        /// CapReferenceDataSets maps data types with ToIomReferenceDataType.
        /// </summary>
        public override ReferenceDataType Type => CacheProperty(() => (ReferenceDataType)IOMReferenceInformation.type);

        public override string Description => CacheProperty(() => IOMReferenceInformation.Description);

        public override bool IsAvailable => CacheProperty(() => IOMReferenceInformation.IsAvailable);

        public override DateTime TimeStamp => CacheProperty(() => IOMReferenceInformation.TimeStamp);

        /// <summary>
        /// Casting through object lets the compiler accept the conversion; it throws at runtime if
        /// the reference data does not implement IRawImage.
        /// </summary>
        public override IRawImage ReferenceImage => CacheProperty(() => (IRawImage)(object)IOMReferenceInformation.ReferenceData);
    }
}
