using System;


namespace Core.Shared.Utilities.DateTimeZone
{
   /// <summary>
   /// Extensions for <see cref="DateTime"/>.
   /// </summary>
   public static class DateTimeUtils
   {
      /// <summary>
      /// Converts a <see cref="DateTime"/> to a local <see cref="string"/> using the <see cref="IFormatProvider"/>.
      /// </summary>
      /// <param name="dateTime">The date time to convert.</param>
      /// <param name="provider">The format provider.</param>
      /// <returns>A local date/time string.</returns>
      public static string AsLocalDateTimeString(this DateTime dateTime, IFormatProvider provider)
      {
         // A DateTime of kind Unspecified is treated as UTC by ToLocalTime, and a Local one is
         // returned unchanged.
         return dateTime.ToLocalTime().ToString(provider);
      }
   }
}
