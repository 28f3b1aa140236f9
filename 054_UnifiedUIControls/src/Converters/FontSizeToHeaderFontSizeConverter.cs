using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace UnifiedUI.Controls.Converters
{
    /// <summary>
    /// Converts global font size value into relative header font size.
    /// </summary>
    [ValueConversion(typeof(double), typeof(double))]
    public class FontSizeToHeaderFontSizeConverter : IValueConverter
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
            // Skips when the font-size resources are not defined.
            if (Application.Current.TryFindResource("SmallFontSize") == null)
                return Binding.DoNothing;
            if (targetType != typeof(double))
                throw new InvalidOperationException("The target must be a double");

            double fontSize;
            // A header is one named size above the text: small becomes base, base becomes medium,
            // medium becomes large.
            if ((double)value == (double)Application.Current.FindResource("SmallFontSize"))
            {
                fontSize = (double)Application.Current.FindResource("BaseFontSize");
            }
            else if ((double)value == (double)Application.Current.FindResource("BaseFontSize"))
            {
                fontSize = (double)Application.Current.FindResource("MediumFontSize");
            }
            else if ((double)value == (double)Application.Current.FindResource("MediumFontSize"))
            {
                fontSize = (double)Application.Current.FindResource("LargeFontSize");
            }
            else
            {
                // Unmatched sizes, including large itself, scale by 1.5; e.g. 20 becomes 30.
                fontSize = (double)value * 1.5;
            }
            return fontSize;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotSupportedException();
        #endregion
    }
}
