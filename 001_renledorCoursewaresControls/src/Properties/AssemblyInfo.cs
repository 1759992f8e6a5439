using System.Windows;

// Control styles come from Themes/Generic.xaml in this assembly; there are no theme-specific
// dictionaries.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
