/*
 * Turns a NavigationImageType binding value into a Visibility by comparing it with the converter
 * parameter: Visible on a match, Hidden otherwise, and Collapsed when either is not a
 * NavigationImageType. Conversion is one-way only.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Applications.Tomography.UserInterfaceWpf.Models;

namespace Applications.Tomography.UserInterfaceWpf.Converters
{
    [ValueConversion(typeof(NavigationImageType), typeof(Visibility))]
    public class PositionImageTypeToVisibilityConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            NavigationImageType imageType;
            if (value is NavigationImageType)
            {
                imageType = (NavigationImageType)value;
            }
            else
            {
                // A null value or one of another type collapses the element, so it takes no layout
                // space.
                return Visibility.Collapsed;
            }

            NavigationImageType imageTypeToCompare;
            if (parameter is NavigationImageType)
            {
                imageTypeToCompare = (NavigationImageType)parameter;
            }
            else
            {
                return Visibility.Collapsed;
            }

            // Hidden keeps the element's layout space, unlike the Collapsed fallbacks above.
            return imageType == imageTypeToCompare ? Visibility.Visible : Visibility.Hidden;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
