using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Data;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Converters
{
   ///<summary>
   ///Offset is the distance from the lower edge of the previous gradient to the current gradient.
   ///Offset for next gradient is the distance from the lower edge of the current gradient to the next gradient.
   ///Offset for next gradient is used to show gradient's overlaps.
   ///The converter takes a value and returns the value added an overlap
   ///</summary>
   public class OffsetToOffsetForNextGradientConverter : IValueConverter
   {
      /// <summary>
      /// With this overlap an offset of 0.5 becomes 0.52, so the next gradient starts a little
      /// below the edge and the two gradients overlap.
      /// </summary>
      private const double OverlapLength = 0.02;

      [SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object", Justification = "Method signature requires object for compatibility and type conversion.")]
      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
         // The unboxing cast needs value to be a double or null. A null value gives a null result,
         // while an int throws.
         var offset = (double?)value;
         var overlapLength = OverlapLength;
         return offset + overlapLength;
      }

      [SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object", Justification = "Method signature requires object for compatibility and type conversion.")]
      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
         throw new NotImplementedException();
      }
   }
}
