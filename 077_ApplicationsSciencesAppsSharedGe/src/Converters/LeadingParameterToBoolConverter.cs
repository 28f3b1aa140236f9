namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Converters
{
    using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Constants;
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    /// <summary>
    /// Takes a value and a parameter. The converter returns a boolean if the value equals to the parameter.
    /// </summary>
    public class LeadingParameterToBoolConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // With no value or no parameter, UnsetValue makes the binding fall back to its default
            // value.
            if (value == null || parameter == null)
            {
                return DependencyProperty.UnsetValue;
            }

            // Parsing ignores case, so the parameter "dose" matches the enum member of that name.
            // A parameter that names no member throws.
            return ((DoseCalculationLeader)Enum.Parse(typeof(DoseCalculationLeader), parameter.ToString(), true)).Equals(
                       value);
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
