/*
 * Maps a login flag to a status image from a shared resource dictionary. True gives the success
 * image, false the danger image, and any value that is not a bool gives the incomplete image.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using UnifiedUI.Assets;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Converters
{
    [ValueConversion(typeof(bool), typeof(DrawingImage))]
    public sealed class LoggedInToImageConverter : IValueConverter
    {
        /// <summary>
        /// Loaded once for the type and shared by every converter instance.
        /// </summary>
        private static ResourceDictionary Images { get; } = new ResourceDictionary { Source = new Uri("pack://application:,,,/UnifiedUI.Assets;component/Images/Images.xaml") };

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is bool isLoggedIn))
            {
                return Images[UUIImages.StatusUncompleteCircularColoredImage];
            }

            return isLoggedIn ? Images[UUIImages.StatusSuccessCircularColoredImage] : Images[UUIImages.StatusDangerCircularColoredImage];
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
