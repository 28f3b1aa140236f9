using System;
using System.Collections.Generic;
using System.Linq;
using Core.Shared.Interfaces.Checks;


namespace Core.Shared.Utilities.Extensions
{
   /// <summary>
   /// Extensions for <see cref="ServiceCheck"/>.
   /// </summary>
   public static class ServiceCheckExtensions
   {
      /// <summary>
      /// Combines the checks.
      /// </summary>
      /// <param name="checks">The checks to combine.</param>
      /// <returns>The combined check.</returns>
      public static ServiceCheck CombineChecks(this ICollection<ServiceCheck> checks)
      {
         // An empty collection yields Passed true. The collection is enumerated three times, once
         // for each property.
         return new ServiceCheck
         {
            Id = checks.Select(x => x.Id).ToDelimitedString(", "),
            Passed = checks.All(x => x.Passed),
            NotPassedReason = checks.Where(x => !x.Passed).Select(x => x.NotPassedReason).ToDelimitedString(Environment.NewLine)
         };
      }
   }
}
