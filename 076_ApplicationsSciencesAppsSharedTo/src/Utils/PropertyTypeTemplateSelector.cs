/*
 * Chooses the WPF data template for a PropertyViewModel by its Type. Array types get
 * ArrayTemplate, bool gets BoolTemplate, and all other types fall back to StringTemplate. Items of
 * any other kind get null.
 */
namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Utils;

using System.Windows;
using System.Windows.Controls;
using Applications.SciencesAppsShared.Tools.UserInterfaceWpf.ViewModels;

public class PropertyTypeTemplateSelector : DataTemplateSelector
{
    public DataTemplate? StringTemplate { get; set; }

    public DataTemplate? BoolTemplate { get; set; }

    public DataTemplate? ArrayTemplate { get; set; }

    public override DataTemplate? SelectTemplate(object item, DependencyObject container)
    {
        if (item is not PropertyViewModel propertyViewModel)
        {
            return null;
        }

        // Requires Type to be set; it is dereferenced without a check.
        if (propertyViewModel.Type!.IsArray)
        {
            return ArrayTemplate;
        }

        return propertyViewModel.Type == typeof(bool) ? BoolTemplate : StringTemplate;
    }
}
