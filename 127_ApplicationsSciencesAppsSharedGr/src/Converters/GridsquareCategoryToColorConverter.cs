/*
 * Turns a grid square category index into one of ten fixed brushes so that each category shows a
 * distinct color. Bound values go through the object overload, which unboxes to int and hands off
 * to the int overload. Callers can also use the int overload directly to get a brush.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.Converters
{
    public class GridsquareCategoryToColorConverter : IValueConverter
    {
        public int NumberOfAvailableColors => availableBrushes.Count;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if(value == null) return Colors.Transparent;

            // The unboxing cast throws for any non-null value that is not a boxed int.
            var index = (int) value;
            return Convert(index);
        }

        /// <summary>
        /// Out-of-range indexes get a new brush instead of a list entry: a negative index gives
        /// red, and an index of ten or more gives gray, so index 12 returns gray.
        /// </summary>
        public Brush Convert(int index)
        {
            if(index < 0)
                return new SolidColorBrush(Colors.Red);

            if(index >= NumberOfAvailableColors)
                return new SolidColorBrush(Colors.Gray);

            return availableBrushes[index];
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The list order fixes which index gets which color, and NumberOfAvailableColors follows
        /// the list's count.
        /// </summary>
        private readonly IList<Brush> availableBrushes = new List<Brush>
        {
            new SolidColorBrush(Color.FromRgb(0, 220, 240)),
            new SolidColorBrush(Color.FromRgb(255, 140, 0)),
            new SolidColorBrush(Color.FromRgb(140, 100, 255)),
            new SolidColorBrush(Color.FromRgb(240, 240, 0)),
            new SolidColorBrush(Color.FromRgb(200, 0, 128)),
            new SolidColorBrush(Color.FromRgb(0, 220, 100)),
            new SolidColorBrush(Color.FromRgb(250, 190, 255)),
            new SolidColorBrush(Color.FromRgb(0, 100, 255)),
            new SolidColorBrush(Color.FromRgb(128, 128, 0)),
            new SolidColorBrush(Color.FromRgb(0, 110, 110))
        };
    }
}
