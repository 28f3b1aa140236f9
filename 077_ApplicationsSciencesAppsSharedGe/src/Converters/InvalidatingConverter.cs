/*
 * Formats the first of several bound values as a fixed-point string. On the way back, it parses
 * edited text into a number for the first binding and fills the remaining bindings with boolean
 * flags.
 */
namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Converters
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Data;

    public class InvalidatingConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null || values.Length == 0 || values[0] == null)
            {
                return string.Empty;
            }

            // The digit count comes from the culture argument's NumberDecimalDigits, so with two
            // digits 3.14159 becomes "3.14".
            return ((double)values[0]).ToString($"F{culture.NumberFormat.NumberDecimalDigits}");
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            if (value == null || !(value is string convertedValue))
            {
                // Returning Binding.DoNothing for every target leaves all sources unchanged when
                // the text is missing or cannot be parsed.
                return Enumerable.Repeat(Binding.DoNothing, targetTypes.Length).ToArray();
            }

            if (!double.TryParse(convertedValue, out var parsedValue))
            {
                return Enumerable.Repeat(Binding.DoNothing, targetTypes.Length).ToArray();
            }

            // For four targets the result is {parsed, false, true, true}. A single target gets
            // only the parsed number.
            var results = new List<object> { parsedValue };
            if (targetTypes.Length > 1)
            {
                results.Add(false);
            }

            if (targetTypes.Length > 2)
            {
                results.AddRange(Enumerable.Repeat<object>(true, targetTypes.Length - 2));
            }

            return results.ToArray();
        }
    }
}
