/*
 * One-way WPF binding converter that shows a DMP entity as an upper-case type label, and shows the
 * upper-cased localized unknown text when the bound value is not an entity.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Extensions;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Resources;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Converters
{
    [ValueConversion(typeof(IDMPEntity), typeof(string))]
    public sealed class ModelTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var entityViewModel = value as IDMPEntity;
            // Null and any non-entity value both reach this branch, because the as-cast yields
            // null instead of throwing.
            if (entityViewModel == null)
            {
                return Strings.string_Unknown.ToUpper();
            }
            // ToUpper here uses the thread's current culture, not the culture argument passed to
            // Convert.
            return entityViewModel.ToEntityType().ToUpper();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only the source-to-target direction exists, so a two-way binding using this
            // converter throws when it writes back.
            throw new NotSupportedException();
        }
    }
}
