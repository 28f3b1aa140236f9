/*
 * One-way binding converter that maps the status of a workstep or dataset to one of five shared
 * brushes; every other value, null included, gets the not-started brush. The brushes are created
 * and frozen once per process, and ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Datasets;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Worksteps;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Offline
{
    [ValueConversion(typeof(IDMPEntity), typeof(SolidColorBrush))]
    public sealed class StatusToColorConverter : IValueConverter
    {
        /// <summary>
        /// Static property initializers run before the static constructor body, so all five brushes
        /// already exist here. Freezing makes them read-only, which lets one instance be shared by
        /// every binding and used across threads.
        /// </summary>
        static StatusToColorConverter()
        {
            NotStartedBrush.Freeze();
            InProgressBrush.Freeze();
            CompletedBrush.Freeze();
            SuspendedBrush.Freeze();
            WarningBrush.Freeze();
        }

        private static SolidColorBrush NotStartedBrush { get; } =
            new SolidColorBrush(Color.FromRgb(71, 98, 115));

        private static SolidColorBrush InProgressBrush { get; } =
            new SolidColorBrush(Color.FromRgb(46, 162, 236));

        private static SolidColorBrush CompletedBrush { get; } =
            new SolidColorBrush(Color.FromRgb(59, 159, 81));

        private static SolidColorBrush SuspendedBrush { get; } =
            new SolidColorBrush(Color.FromRgb(246, 144, 54));

        private static SolidColorBrush WarningBrush { get; } =
            new SolidColorBrush(Color.FromRgb(218, 74, 88));

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A workstep is checked first and then a dataset; anything that is neither falls back
            // to the not-started brush.
            if (!(value is DMPWorkstep workstep))
            {
                if (value is DMPDataset dataset)
                {
                    return Map(dataset.Status);
                }

                return NotStartedBrush;
            }

            return Map(workstep.Status);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Status values not listed here, including any added to the enum later, fall to the
        /// default case and get the not-started brush.
        /// </summary>
        private static SolidColorBrush Map(DMPEntityStatus status)
        {
            switch (status)
            {
                case DMPEntityStatus.NotStarted:
                    return NotStartedBrush;
                case DMPEntityStatus.InProgress:
                    return InProgressBrush;
                case DMPEntityStatus.Suspended:
                    return SuspendedBrush;
                case DMPEntityStatus.Warning:
                    return WarningBrush;
                case DMPEntityStatus.Completed:
                    return CompletedBrush;
                default:
                    return NotStartedBrush;
            }
        }
    }
}
