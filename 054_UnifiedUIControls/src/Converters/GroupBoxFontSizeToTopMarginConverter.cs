/*
 * Turns a group box font size into a top margin by comparing it with font-size resources in the
 * application. SmallFontSize gives 3, BaseFontSize or MediumFontSize gives 4, and any other size
 * gives 8. The result is Thickness(0, top, 0, 0). Conversion works one way only.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace UnifiedUI.Controls.Converters
{
    [ValueConversion(typeof(double), typeof(double))]
    public class GroupBoxFontSizeToTopMarginConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture )
        {
            // Without SmallFontSize, the binding gets DoNothing and the target keeps its value.
            // Because this test comes first, a wrong target type is not reported then.
            if (Application.Current.TryFindResource("SmallFontSize") is null) 
            {
                return Binding.DoNothing;
            }

            if (targetType != typeof(Thickness))
            {
                throw new InvalidOperationException("The target must be a Thickness/Margin");
            }

            // Sizes are compared exactly as doubles. For example, a value of 12 with SmallFontSize
            // 12 gives 3. FindResource throws if BaseFontSize or MediumFontSize is missing and the
            // value did not match an earlier size.
            var topMargin = ((double)value == (double) Application.Current.FindResource("SmallFontSize"))
                ? 3
                : ((double)value == (double)Application.Current.FindResource("BaseFontSize"))
                    ? 4
                    : ((double)value == (double)Application.Current.FindResource("MediumFontSize"))
                        ? 4 
                        : 8;

            return new Thickness(0, topMargin, 0, 0);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
