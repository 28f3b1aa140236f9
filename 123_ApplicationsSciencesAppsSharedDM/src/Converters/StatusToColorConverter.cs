/*
 * Maps the status of a workstep or dataset to one of five brushes for WPF bindings. The static
 * constructor builds and freezes the brushes once, and every binding shares them. A value that is
 * neither a workstep nor a dataset gets the not-started brush, and so does any status with no case
 * of its own. Converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Datasets;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Worksteps;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Converters
{
    [ValueConversion(typeof(IDMPEntity), typeof(SolidColorBrush))]
    public sealed class StatusToColorConverter : IValueConverter
    {
        private static SolidColorBrush NotStartedBrush { get; }

        private static SolidColorBrush InProgressBrush { get; }

        private static SolidColorBrush CompletedBrush { get; }

        private static SolidColorBrush SuspendedBrush { get; }

        private static SolidColorBrush WarningBrush { get; }

        static StatusToColorConverter()
        {
            NotStartedBrush = new SolidColorBrush(Color.FromRgb(71, 98, 115));
            InProgressBrush = new SolidColorBrush(Color.FromRgb(46, 162, 236));
            CompletedBrush = new SolidColorBrush(Color.FromRgb(59, 159, 81));
            SuspendedBrush = new SolidColorBrush(Color.FromRgb(246, 144, 54));
            WarningBrush = new SolidColorBrush(Color.FromRgb(218, 74, 88));
            // Freezing makes the shared brushes immutable, so WPF need not track changes to them
            // and they can be used from any thread.
            NotStartedBrush.Freeze();
            InProgressBrush.Freeze();
            CompletedBrush.Freeze();
            SuspendedBrush.Freeze();
            WarningBrush.Freeze();
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            DMPEntityStatus status;
            // Only the concrete DMPWorkstep and DMPDataset classes are matched; null and every
            // other IDMPEntity implementation fall to the default branch.
            switch (value)
            {
                case DMPWorkstep workstep:
                    status = workstep.Status;
                    break;
                case DMPDataset dataset:
                    status = dataset.Status;
                    break;
                default:
                    return NotStartedBrush;
            }

            // Pending uses the in-progress colour and Failed uses the warning colour; for example,
            // a dataset whose status is Failed gets the brush built from RGB 218, 74, 88.
            switch (status)
            {
                case DMPEntityStatus.None:
                    return NotStartedBrush;
                case DMPEntityStatus.Pending:
                    return InProgressBrush;
                case DMPEntityStatus.Suspended:
                    return SuspendedBrush;
                case DMPEntityStatus.Failed:
                    return WarningBrush;
                case DMPEntityStatus.Completed:
                    return CompletedBrush;
                default:
                    return NotStartedBrush;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
