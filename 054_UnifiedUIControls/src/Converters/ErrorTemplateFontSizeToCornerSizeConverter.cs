using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace UnifiedUI.Controls.Converters
{
    /// <summary>
    /// Binding for setting the popup placement on Validation Error
    /// </summary>
    [ValueConversion(typeof(double), typeof(double))]
    public class ErrorTemplateFontSizeToCornerSizeConverter : IValueConverter
    {
        #region Conversion

        /// <summary>
        /// Modifies the source data before passing it to the target for display in the UI.
        /// </summary>
        /// <param name="value">The source data being passed to the target.</param>
        /// <param name="targetType">The type of the target property, as a type reference.</param>
        /// <param name="parameter">An optional parameter to be used in the converter logic.</param>
        /// <param name="culture">The culture of the conversion.</param>
        /// <returns>
        /// The value to be passed to the target dependency property.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Without the font-size resources in the application, the binding keeps its current
            // value instead of failing in FindResource.
            if (Application.Current.TryFindResource("SmallFontSize") == null)
                return Binding.DoNothing;

            if (targetType != typeof(double))
                throw new InvalidOperationException("The target must be a double.");

            // Exact double equality: a font size that differs even slightly from every named size
            // falls through to the largest result.
            if ((double)value == (double)Application.Current.FindResource("SmallFontSize"))
            {
                return 8.0;
            }
            else if ((double)value == (double)Application.Current.FindResource("BaseFontSize"))
            {
                return 10.0;
            }
            else if ((double)value == (double)Application.Current.FindResource("MediumFontSize"))
            {
                return 13.0;
            }
            else
            {
                // Any size not matching the three named sizes, including the large one, gets 25.
                return 25.0;
            }
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotSupportedException();
        #endregion
    }
}
