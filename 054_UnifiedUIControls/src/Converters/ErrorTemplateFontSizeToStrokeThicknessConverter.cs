using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace UnifiedUI.Controls.Converters
{
    /// <summary>
    /// StrokeThickness for Validation Error Shape
    /// </summary>
    [ValueConversion(typeof(double), typeof(double))]
    public class ErrorTemplateFontSizeToStrokeThicknessConverter : IValueConverter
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
            // Skips conversion when the font-size resources are missing.
            if (Application.Current.TryFindResource("SmallFontSize") == null)
                return Binding.DoNothing;

            if (targetType != typeof(double))
                throw new InvalidOperationException("The target must be a double");

            // Small and base share 1; medium 2; everything else 3.
            double returnvalue;

            if ((double)value == (double)Application.Current.FindResource("SmallFontSize"))
            {
                returnvalue = 1;
            }
            else if ((double)value == (double)Application.Current.FindResource("BaseFontSize"))
            {
                returnvalue = 1;
            }
            else if ((double)value == (double)Application.Current.FindResource("MediumFontSize"))
            {
                returnvalue = 2;
            }
            else
            {
                returnvalue = 3;
            }

            // Boxed as double to match the target type.
            return returnvalue;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotSupportedException();
        #endregion
    }
}
