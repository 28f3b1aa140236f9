/*
 * One-way binding converter that builds an identifier by putting the converter parameter in front
 * of the bound value.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Converters
{
    public class AutomationIdConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Example: parameter "Row_" and value 3 give "Row_3"; a null part becomes empty text.
            return string.Format("{0}{1}", parameter, value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }
}
