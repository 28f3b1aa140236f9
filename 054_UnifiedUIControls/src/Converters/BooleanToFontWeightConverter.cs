#nullable disable
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace UnifiedUI.Controls.Converters
{
    /// <summary>
    /// Application:  DataBinding for :
    /// workflow Node element Indicator tranformed from "IsChecked" value which determines the FontWeigth value.
    /// </summary>
    [ValueConversion(typeof(bool), typeof(FontWeight))]
    public class BooleanToFontWeightConverter : IValueConverter
    {
        /// <summary>
        /// Returned for unchecked nodes and for every node while IsTabHighlighted is true.
        /// </summary>
        FontWeight defaultFontWeight = FontWeights.Normal;
        public FontWeight DefaultFontWeight { get => defaultFontWeight; set => defaultFontWeight = value; }

        bool isTabHighlighted;
        public bool IsTabHighlighted { get => isTabHighlighted; set => isTabHighlighted = value; }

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
            // Guards against binding to a non-FontWeight property; a null value passes this check
            // but then fails the bool cast below.
            if (targetType != typeof(FontWeight))
                throw new InvalidOperationException("The target must be a FontWeight");

            // Checked nodes are bold-ish only when tab highlighting is off, e.g. true and not
            // highlighted gives SemiBold.
            if ((bool)value && !IsTabHighlighted)
                return FontWeights.SemiBold;
            else
                return DefaultFontWeight;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotSupportedException();
        #endregion
    }
}
