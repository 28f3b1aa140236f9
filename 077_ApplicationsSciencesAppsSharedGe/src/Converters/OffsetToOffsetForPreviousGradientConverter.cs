using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Data;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Converters
{
   ///<summary>
   ///Offset is the distance from the lower edge of the previous gradient to the current gradient.
   ///Offset for previous gradient is the distance from the lower edge of the previous gradient to the current gradient.
   ///Offset for previous gradient is used to show gradient's overlaps.
   ///The converter takes a value and returns the value substracted an overlap
   ///</summary>
   public class OffsetToOffsetForPreviousGradientConverter : IValueConverter
   {
      /// <summary>
      /// This must equal OverlapLength in the Next converter so that both sides overlap by the same
      /// amount. For example, an offset of 0.5 becomes 0.48 here.
      /// </summary>
      private const double OverlapLength = 0.02;

      [SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object", Justification = "Method signature requires object for compatibility and type conversion.")]
      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
         // The unboxing cast needs a double or null. Null gives null, and an int or string throws.
         var offset = (double?)value;
         var overlapLength = OverlapLength;
         return offset - overlapLength;
      }

      [SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object", Justification = "Method signature requires object for compatibility and type conversion.")]
      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
         throw new NotImplementedException();
      }
   }
}
