using System;


namespace Core.Shared.Utilities.DateTimeZone
{
   /// <summary>
   /// Returns a high-resolution wrapper around a current
   /// <see cref="DateTime"/> object.
   /// </summary>
   public static class HighResolutionDateTime
   {
      private static readonly object Synchronization = new object();

      private static long LastTimeStamp { get; set; } = DateTime.UtcNow.Ticks;

      /// <summary>
      /// Gets the current time in UTC.
      /// </summary>
      public static DateTime NowInUtc
      {
         get
         {
            long timestamp;
            lock(Synchronization)
            {
               // Each call returns at least one tick more than the previous call, even if the
               // clock stalls or goes back. Example: last 1000, clock 1000 or 990, gives 1001.
               timestamp = Math.Max(
                  DateTime.UtcNow.Ticks,
                  LastTimeStamp);

               if(timestamp == LastTimeStamp)
               {
                  ++timestamp;
               }

               LastTimeStamp = timestamp;
            }
            return new DateTime(timestamp, DateTimeKind.Utc);
         }
      }

      /// <summary>
      /// Gets the current local time.
      /// </summary>
      public static DateTime Now
      {
         // Only the UTC values are strictly increasing; local conversion can repeat or go back
         // across a daylight saving change.
         get { return NowInUtc.ToLocalTime(); }
      }
   }
}
