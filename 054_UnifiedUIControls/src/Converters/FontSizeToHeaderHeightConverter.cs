using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace UnifiedUI.Controls.Converters
{
    /// <summary>
    /// Calculates the height of a header from the global font size.
    /// </summary>
    [ValueConversion(typeof(double), typeof(double))]
    public class FontSizeToHeaderHeightConverter : IValueConverter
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

            double headerSize;
            // Exact double comparison against the named font sizes.
            if ((double)value == (double)Application.Current.FindResource("SmallFontSize"))
            {
                headerSize = (double)Application.Current.FindResource("SmallHeaderSize");
            }
            else if ((double)value == (double)Application.Current.FindResource("BaseFontSize"))
            {
                headerSize = (double)Application.Current.FindResource("BaseHeaderSize");
            }
            else if ((double)value == (double)Application.Current.FindResource("MediumFontSize"))
            {
                headerSize = (double)Application.Current.FindResource("MediumHeaderSize");
            }
            else
            {
                // Any unmatched font size gets the large header height.
                headerSize = (double)Application.Current.FindResource("LargeHeaderSize");
            }
            return headerSize;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotSupportedException();
        #endregion
    }
}
