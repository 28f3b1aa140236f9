/*
 * One-way binding converter that turns an entity into its upper-cased type name; any other value,
 * null included, becomes the upper-cased unknown string. ToUpper uses the current culture, not the
 * culture argument, and ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Extensions;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Resources;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Offline
{
    [ValueConversion(typeof(IDMPEntity), typeof(string))]
    public sealed class ModelTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is IDMPEntity model))
            {
                return Strings.string_Unknown.ToUpper();
            }

            return model.ToEntityType().ToUpper();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
