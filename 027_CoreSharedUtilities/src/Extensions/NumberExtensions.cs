using System;


namespace Core.Shared.Utilities.Extensions
{
   /// <summary>
   /// Numbers extensions.
   /// </summary>
   public static class NumberExtensions
   {
      /// <summary>
      /// Makes a number not negative, e.i. negative values are converted/changed to zero.
      /// </summary>
      /// <param name="value">The value.</param>
      /// <returns>0 or the value.</returns>
      public static short MakeNegativeZero(this short value)
      {
         // Clamping cannot overflow, unlike negation or Math.Abs: short.MinValue gives 0.
         // Examples: -5 gives 0, 7 gives 7.
         return (short)Math.Max((short)0,value);
      }

      /// <summary>
      /// Makes a number not negative, e.i. negative values are converted/changed to zero.
      /// </summary>
      /// <param name="value">The value.</param>
      /// <returns>0 or the value.</returns>
      public static int MakeNegativeZero(this int value)
      {
         // Same clamp for int, e.g. int.MinValue gives 0.
         return Math.Max(0, value);
      }

      /// <summary>
      /// Makes a number not negative, e.i. negative values are converted/changed to zero.
      /// </summary>
      /// <param name="value">The value.</param>
      /// <returns>0 or the value.</returns>
      public static long MakeNegativeZero(this long value)
      {
         return Math.Max(0L, value);
      }
   }
}
