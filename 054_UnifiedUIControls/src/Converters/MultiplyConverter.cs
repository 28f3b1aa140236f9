using System;
using System.Globalization;
using System.Windows.Data;

namespace UnifiedUI.Controls.Converters
{
    /// <summary>
    /// Multiplies a number by the parameter (for example 0.01 turns a percentage into an opacity),
    /// and divides it back.
    /// </summary>
    public class MultiplyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ToDouble(value) * ToDouble(parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double result = ToDouble(value) / ToDouble(parameter);
            return targetType == typeof(int) ? (object)(int)Math.Round(result) : result;
        }

        private static double ToDouble(object value)
        {
            return System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }
    }
}
