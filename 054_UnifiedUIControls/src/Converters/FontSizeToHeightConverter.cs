using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using UnifiedUI.Utils;

namespace UnifiedUI.Controls.Converters
{
    /// <summary>
    /// Calculates the height of a button from the global font size.
    /// </summary>
    [ValueConversion(typeof(double), typeof(double))]
    public class FontSizeToHeightConverter : IValueConverter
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

            ButtonSizeEnum buttonSize;
            if ((double)value == (double)Application.Current.FindResource("SmallFontSize"))
            {
                buttonSize = ButtonSizeEnum.Small;
            }
            else if ((double)value == (double)Application.Current.FindResource("BaseFontSize"))
            {
                buttonSize = ButtonSizeEnum.Base;
            }
            else if ((double)value == (double)Application.Current.FindResource("MediumFontSize"))
            {
                buttonSize = ButtonSizeEnum.Medium;
            }
            else
            {
                buttonSize = ButtonSizeEnum.Large;
            }
            // The parameter is an optional pixel offset; if it fails to parse, TryParse leaves 0
            // so no offset is added.
            double offsetPx = 0;
            if (parameter != null)
            {
                _ = double.TryParse(parameter.ToString(), out offsetPx);
            }

            // The enum's description names the height resource, so each description must match a
            // double resource key; e.g. a height of 30 with parameter "-4" gives 26.
            return (double)Application.Current.FindResource(buttonSize.GetDescription()) + offsetPx;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotSupportedException();
        #endregion
    }
}
