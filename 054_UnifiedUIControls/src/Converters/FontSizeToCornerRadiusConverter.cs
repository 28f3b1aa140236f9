using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace UnifiedUI.Controls.Converters
{
    /// <summary>
    /// Converts global font size value into a corner radius relative to this font size.
    /// </summary>
    [ValueConversion(typeof(double), typeof(double))]
    public class FontSizeToCornerRadiusConverter : IValueConverter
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
            // Parameter is a per-corner ratio in CornerRadius syntax; without one every corner
            // keeps its resource value.
            if (parameter != null)
            {
                CornerRadiusConverter tc = new CornerRadiusConverter();
                sizeRatio = (CornerRadius)tc.ConvertFromInvariantString(parameter.ToString());
            }
            else
                sizeRatio = new CornerRadius(1);

            CornerRadius cornerRadius;
            // Each branch also requires the matching corner-radius resource, or FindResource
            // throws.
            if ((double)value == (double)Application.Current.FindResource("SmallFontSize"))
            {
                cornerRadius = (CornerRadius)Application.Current.FindResource("SmallCornerRadius");
            }
            else if ((double)value == (double)Application.Current.FindResource("BaseFontSize"))
            {
                cornerRadius = (CornerRadius)Application.Current.FindResource("BaseCornerRadius");
            }
            else if ((double)value == (double)Application.Current.FindResource("MediumFontSize"))
            {
                cornerRadius = (CornerRadius)Application.Current.FindResource("MediumCornerRadius");
            }
            else
            {
                cornerRadius = (CornerRadius)Application.Current.FindResource("LargeCornerRadius");
            }

            // Multiplies per corner; e.g. BaseCornerRadius 4 with parameter "1,1,0,0" rounds only
            // the top corners to 4.
            return new CornerRadius(cornerRadius.TopLeft * sizeRatio.TopLeft, cornerRadius.TopRight * sizeRatio.TopRight, cornerRadius.BottomRight * sizeRatio.BottomRight, cornerRadius.BottomLeft * sizeRatio.BottomLeft);
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotSupportedException();
        #endregion
    }
}
