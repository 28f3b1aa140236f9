/*
 * Carries the settings of one offload job, read once by the OffloadFileJob constructor. A set
 * absolute location overrides the relative one, and SizeInBytes 0 lets the job measure the source.
 */
using Core.Shared.Interfaces.Offloading;

namespace Core.Shared.Utilities.Offloading
{
   public class OffloadFileParameters
   {
      public string JobId { get; set; }
      public string CameraId { get; set; }
      public string AcquisitionId { get; set; }
      public OffloadAction OffloadAction { get; set; }
      public string RelativeSourceLocation { get; set; }
      public string AbsoluteSourceLocation { get; set; }
      public string RelativeTargetLocation { get; set; }
      public string AbsoluteTargetLocation { get; set; }
      public long SizeInBytes { get; set; }
   }
}
