using System;
using System.IO;
using System.Linq;
using System.Windows;

namespace UnifiedUI.Utils.Helpers
{
    /// <summary>
    /// Loads resource dictionaries by pack path and finds merged ones by file name.
    /// </summary>
    public static class ResourceHelper
    {
        /// <summary>
        /// The dictionary at the given path ("/Assembly;component/File.xaml"), or null when it
        /// cannot be loaded.
        /// </summary>
        public static ResourceDictionary LoadResource(string path)
        {
            try
            {
                return new ResourceDictionary { Source = new Uri(path, UriKind.RelativeOrAbsolute) };
            }
            catch (IOException)
            {
                return null;
            }
        }

        /// <summary>
        /// The first merged dictionary of the application whose source file is named fileName, or
        /// null.
        /// </summary>
        public static ResourceDictionary GetResourceByFileName(Application application, string fileName)
        {
            return application.Resources.MergedDictionaries.FirstOrDefault(dictionary =>
                dictionary.Source != null && Path.GetFileName(dictionary.Source.OriginalString) == fileName);
        }
    }
}
