/*
 * WPF binding converter that shows a protobuf Timestamp as a local DateTime. Any other value,
 * including null, yields null, and ConvertBack throws, so it suits only one-way bindings.
 */
using Google.Protobuf.WellKnownTypes;
using System;
using System.Windows.Data;
using Type = System.Type;

namespace Maps.Grpc.Monitor.Models
{
    public class TimeStampToLocalConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return (value is Timestamp timestamp) ? timestamp.ToDateTime().ToLocalTime() : null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
