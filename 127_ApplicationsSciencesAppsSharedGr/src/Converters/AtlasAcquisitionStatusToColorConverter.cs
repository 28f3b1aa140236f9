/*
 * Maps an atlas acquisition status to a status brush for one-way WPF binding, looking the brush up
 * by key in the running application's resources. Aborted gives the warning brush and Failed the
 * danger brush, while Idle, Acquiring and Acquired share the success brush. A non-status input or
 * an unlisted status throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.ViewModels.Screening;

namespace Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.Converters
{
    public class AtlasAcquisitionStatusToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if(!(value is AtlasAcquisitionStatus))
                throw new ArgumentException("value");

            var status = (AtlasAcquisitionStatus) value;
            switch(status)
            {
                case AtlasAcquisitionStatus.Aborted:
                    return GetBrush("StatusWarningBrush");
                case AtlasAcquisitionStatus.Failed:
                    return GetBrush("StatusDangerBrush");
                case AtlasAcquisitionStatus.Idle:
                case AtlasAcquisitionStatus.Acquiring:
                case AtlasAcquisitionStatus.Acquired:
                    return GetBrush("StatusSuccessBrush");
                default:
                    throw new ArgumentOutOfRangeException("AtlasAcquisitionStatus");
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        private static Brush GetBrush(string name)
        {
            // The cast assumes each key names a Brush, and FindResource throws when the key cannot
            // be found in the application's resources.
            return (Brush) Application.Current.FindResource(name);
        }
    }
}
