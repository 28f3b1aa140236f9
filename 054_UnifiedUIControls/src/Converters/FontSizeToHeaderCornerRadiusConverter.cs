using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace UnifiedUI.Controls.Converters
{
    /// <summary>
    /// Converts global font size value into a corner radius relative to the next font size.
    /// </summary>
    [ValueConversion(typeof(double), typeof(double))]
    public class FontSizeToHeaderCornerRadiusConverter : IValueConverter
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

            if (targetType != typeof(CornerRadius))
                throw new InvalidOperationException("The target must be a CornerRadius");

            CornerRadius sizeRatio;
            // Per-corner ratio in CornerRadius syntax; defaults to 1 on every corner.
            if (parameter != null)
            {
                CornerRadiusConverter tc = new CornerRadiusConverter();
                sizeRatio = (CornerRadius)tc.ConvertFromInvariantString(parameter.ToString());
            }

            else
                sizeRatio = new CornerRadius(1);

            CornerRadius cornerRadius;
            // Each size maps one step up: small uses the base radius, base the medium, medium the
            // large.
            if ((double)value == (double)Application.Current.FindResource("SmallFontSize"))
            {
                cornerRadius = (CornerRadius)Application.Current.FindResource("BaseCornerRadius");
            }
            else if ((double)value == (double)Application.Current.FindResource("BaseFontSize"))
            {
                cornerRadius = (CornerRadius)Application.Current.FindResource("MediumCornerRadius");
            }
            else if ((double)value == (double)Application.Current.FindResource("MediumFontSize"))
            {
                cornerRadius = (CornerRadius)Application.Current.FindResource("LargeCornerRadius");
            }
            else
            {
                // Past the largest named size there is no further resource, so a fixed 14 is used.
                cornerRadius = new CornerRadius(14);
            }

            // Example: fallback 14 with ratio "0.5" gives 7 on each corner.
            return new CornerRadius(cornerRadius.TopLeft * sizeRatio.TopLeft, cornerRadius.TopRight * sizeRatio.TopRight, cornerRadius.BottomRight * sizeRatio.BottomRight, cornerRadius.BottomLeft * sizeRatio.BottomLeft);
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotSupportedException();
        #endregion
    }
}
