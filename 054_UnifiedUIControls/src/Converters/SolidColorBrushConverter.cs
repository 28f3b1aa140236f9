using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace UnifiedUI.Controls.Converters
{
    /// <summary>
    /// Converts a Color to a SolidColorBrush of that colour, and back.
    /// </summary>
    [ValueConversion(typeof(Color), typeof(SolidColorBrush))]
    public class SolidColorBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is Color color ? new SolidColorBrush(color) : Binding.DoNothing;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is SolidColorBrush brush ? brush.Color : Binding.DoNothing;
        }
    }
}
