/*
 * Picks either a real reference data sets wrapper or the shared unavailable instance, depending on
 * whether the camera object yields the IOM4 reference data sets interface.
 */
using Iom4AcquisitionRCW;
using JalsaFen.Core.Utilities.Extensions;
using JalsaFen.Core.Utilities.Interfaces;
using JalsaFen.VallaRex.Interfaces;
using JalsaFen.VallaRex.Interfaces.CameraCapabilities;

namespace JalsaFen.VallaRex.IOM4.CameraCapabilities {
   public class CapReferenceDataSetsUtils {
      public static ICapReferenceDataSets GetSupportedCapReferenceDataSets(IDisposeStack disposeStack, object iomCapabilityCamera, IPlatformAccess platformAccess) {
         IReferenceDataSets iomReferenceDataSets = iomCapabilityCamera.As<IReferenceDataSets>();
         // Either way, callers get a non-null object back.
         if (iomReferenceDataSets == null) {
            return UnAvailableCapReferenceDatasets.Instance;
         }

         return new CapReferenceDataSets(disposeStack, platformAccess, iomReferenceDataSets);
      }
   }
}
