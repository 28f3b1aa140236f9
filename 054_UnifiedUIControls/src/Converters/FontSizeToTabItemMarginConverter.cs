using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace UnifiedUI.Controls.Converters
{
    /// <summary>
    /// The attribute says double, but Convert accepts only Thickness targets.
    /// </summary>
    [ValueConversion(typeof(double), typeof(double))]
    public class FontSizeToTabItemMarginConverter : IValueConverter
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

            if (targetType != typeof(Thickness))
                throw new InvalidOperationException("The target must be a Thickness/Margin");

            int multiplicationFactor;

            Thickness thickness;
            // Parameter in XAML thickness syntax, parsed culture-invariant; without one each side
            // is 1.
            if (parameter != null)
            {
                ThicknessConverter tc = new ThicknessConverter();
                thickness = (Thickness)tc.ConvertFromInvariantString(parameter.ToString());
            }
            else
                thickness = new Thickness { Left = 1, Top = 1, Bottom = 1, Right = 1 };

            // Small and base share factor 1; medium 2; every other size 3.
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

            // Example: parameter "4,0" at an unmatched size gives Left/Right 12, Top/Bottom 0.
            return new Thickness(multiplicationFactor * thickness.Left, multiplicationFactor * thickness.Top, multiplicationFactor * thickness.Right, multiplicationFactor * thickness.Bottom);
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotSupportedException();
        #endregion
    }
}
