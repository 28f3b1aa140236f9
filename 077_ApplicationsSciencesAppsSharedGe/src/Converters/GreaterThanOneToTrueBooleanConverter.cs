namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    /// <summary>
    /// Converter returning <see langword="true"/> if the value is an <see cref="int"/> greater than one and <see langword="false"/> otherwise.
    /// </summary>
    public class GreaterThanOneToTrueBooleanConverter : IValueConverter
    {
        /// <summary>
        /// Converts a value to be used in an UI.
        /// </summary>
        /// <param name="value">Value to compare.</param>
        /// <param name="targetType">Not used.</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">Not used.</param>
        /// <returns><see langword="true"/> if the value is an <see cref="int"/> greater than one and <see langword="false"/> otherwise.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a boxed int counts, so a long, double or string value of 2 gives false, and so
            // does null.
            return value != null && value is int intValue && intValue > 1;
        }

        /// <summary>
        /// Not used in this converter.
        /// </summary>
        /// <param name="value">Not used.</param>
        /// <param name="targetType">Not used.</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">Not used.</param>
        /// <returns>Not used.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The converter only works one way, so any binding that uses it must be OneWay.
            throw new NotImplementedException();
        }
    }
}
