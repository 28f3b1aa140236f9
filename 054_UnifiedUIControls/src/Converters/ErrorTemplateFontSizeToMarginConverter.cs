using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace UnifiedUI.Controls.Converters
{
    /// <summary>
    /// Binding for calculating a popup position offset on Validation Error...
    /// </summary>
    [ValueConversion(typeof(double), typeof(double))]
    public class ErrorTemplateFontSizeToMarginConverter : IValueConverter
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
            // Returns DoNothing rather than throwing when the theme resources are absent.
            if (Application.Current.TryFindResource("SmallFontSize") == null)
                return Binding.DoNothing;

            // The attribute says double, but only Thickness targets are accepted.
            if (targetType != typeof(Thickness))
                throw new InvalidOperationException("The target must be a Thickness/Margin");

            int factor;

            // Exact match only; any other font size lands in the final branch.
            if ((double)value == (double)Application.Current.FindResource("SmallFontSize"))
            {
                factor = -1;
            }
            else if ((double)value == (double)Application.Current.FindResource("BaseFontSize"))
            {
                factor = -1;
            }
            else if ((double)value == (double)Application.Current.FindResource("MediumFontSize"))
            {
                factor = -2;
            }
            else
            {
                factor = -3;
            }

            // Applied uniformly on all four sides; e.g. medium size gives Thickness(-2), pulling
            // the marker outward by 2 on each edge.
            return new Thickness(factor);
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotSupportedException();
        #endregion
    }
}
