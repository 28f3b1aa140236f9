// Stand-in for the attached properties of Prism.Regions.RegionManager (Prism library): an element named with
// RegionName becomes the region of that name, made through the adapter mapped for its type. XAML finds it as
// prism:RegionManager.RegionName (xmlns:prism="http://prismlibrary.com/"); the region manager itself is
// Prism.Regions.RegionManager of stubs/Prism.
using System.Windows;
using System.Windows.Markup;
using CommonServiceLocator;

[assembly: XmlnsDefinition("http://prismlibrary.com/", "Prism.Regions.Wpf")]

namespace Prism.Regions.Wpf
{
    public static class RegionManager
    {
        public static readonly DependencyProperty RegionNameProperty = DependencyProperty.RegisterAttached(
            "RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(OnRegionNameChanged));

        public static string GetRegionName(DependencyObject element)
        {
            return (string)element.GetValue(RegionNameProperty);
        }

        public static void SetRegionName(DependencyObject element, string regionName)
        {
            element.SetValue(RegionNameProperty, regionName);
        }

        private static void OnRegionNameChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            var regionManager = (Prism.Regions.RegionManager)ServiceLocator.Current.GetInstance<IRegionManager>();
            regionManager.CreateRegion(element, (string)e.NewValue);
        }
    }
}
