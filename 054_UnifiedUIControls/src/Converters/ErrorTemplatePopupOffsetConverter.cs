using System;
using System.Globalization;
using System.Windows.Data;

namespace UnifiedUI.Controls.Converters
{
    /// <summary>
    /// Popup offset on Validation Error
    /// </summary>
    public class ErrorTemplatePopupOffsetConverter : IValueConverter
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
            // Unlike the sibling converters, this one needs no theme resources.
            if (targetType != typeof(double))
                throw new InvalidOperationException("The target must be a double");

            int multiplicationFactor;

            // The parameter must be an integer string; a non-numeric value throws FormatException
            // from int.Parse.
            if (parameter != null)
                multiplicationFactor = int.Parse(parameter.ToString());
            else
                multiplicationFactor = 1;

            // -5 is a hack to move the error popup box below the textblock. This is needed when the textblock has focus. If -5 doesn't work for some resolution, this value needs to be changed.
            return (multiplicationFactor * (((double)value) / 2)) - 5;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotSupportedException();
        #endregion
    }
}
