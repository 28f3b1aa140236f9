using System.Windows;

// ButtonWithOptions names its own type as its default style key: WPF finds that style in this
// assembly's Themes/Generic.xaml.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
