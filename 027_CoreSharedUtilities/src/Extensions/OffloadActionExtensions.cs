using Core.Shared.Interfaces.Offloading;


namespace Core.Shared.Utilities.Extensions
{
   /// <summary>
   /// Extensions for <see cref="OffloadAction"/>.
   /// </summary>
   public static class OffloadActionExtensions
   {
      /// <summary>
      /// Checks if the offload action is triggered by size and therefore needs to know the size in bytes.
      /// </summary>
      /// <param name="offloadAction">The offload action.</param>
      /// <returns>True when triggered by size, otherwise false.</returns>
      public static bool NeedsSizeInBytes(this OffloadAction offloadAction)
      {
         // Only the two listed actions return true; any other value, including a newly added enum
         // member, falls to false.
         switch(offloadAction)
         {
            case OffloadAction.ThresholdVolatileReached:
            case OffloadAction.ThresholdVolatileAndThresholdNonVolatileReached:
               return true;

            default:
               return false;
         }
      }
   }
}
