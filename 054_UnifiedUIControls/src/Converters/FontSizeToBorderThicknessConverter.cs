using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace UnifiedUI.Controls.Converters
{
    /// <summary>
    /// Calculates the thickness of a border relative to the font size.
    /// </summary>
    [ValueConversion(typeof(double), typeof(double))]
    public class FontSizeToBorderThicknessConverter : IValueConverter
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
            // Leaves the target unchanged when theme resources are not loaded.
            if (Application.Current.TryFindResource("SmallFontSize") == null)
                return Binding.DoNothing;

            if (targetType != typeof(Thickness))
                throw new InvalidOperationException("The target must be a Thickness");

            int multiplicationFactor;
            Thickness thickness;
            // Parameter uses XAML thickness syntax, such as "1,2" or "1,2,3,4", parsed
            // culture-invariant.
            if (parameter != null)
            {
                ThicknessConverter tc = new ThicknessConverter();
                thickness = (Thickness)tc.ConvertFromInvariantString(parameter.ToString());
            }
            else
                thickness = new Thickness { Left = 1, Top = 1, Bottom = 1, Right = 1 };

            // Matched exactly; a font size not among the named ones is treated as the largest.
            if ((double)value == (double)Application.Current.FindResource("SmallFontSize"))
            {
                multiplicationFactor = 1;
            }
            else if ((double)value == (double)Application.Current.FindResource("BaseFontSize"))
            {
                multiplicationFactor = 1;
            }
            else if ((double)value == (double)Application.Current.FindResource("MediumFontSize"))
            {
                multiplicationFactor = 2;
            }
            else
            {
                multiplicationFactor = 3;
            }

            // Scales each side; e.g. parameter "1,2" at medium size gives Left/Right 2, Top/Bottom
            // 4.
            return new Thickness(multiplicationFactor * thickness.Left, multiplicationFactor * thickness.Top, multiplicationFactor * thickness.Right, multiplicationFactor * thickness.Bottom);
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotSupportedException();
        #endregion
    }
}
