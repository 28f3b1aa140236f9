using System;
using System.Collections.Generic;
using System.Windows;
using UnifiedUI.Theme.Palettes;
using UnifiedUI.Utils;
using UnifiedUI.Utils.Helpers;

namespace UnifiedUI.Theme
{
    /// <summary>
    /// Swaps the merged resource dictionaries of an Application. At most one constants, one fonts
    /// and one palette dictionary is kept, each found by its file name.
    /// </summary>
    public static class UnifiedUIStyle
    {
        /// <summary>
        /// Cached for the whole process. LoadStyle adds it to an Application that does not
        /// already contain it.
        /// </summary>
        private static ResourceDictionary styleDictionary;

        /// Patterns file to identifie dictionaries resources
        private const string defaultStyle = "/UnifiedUI.Theme;component/Style.xaml";
        private const string palettePattern = "Palette.xaml";
        private const string constantsPattern = "Constants.xaml";
        private const string fontsPattern = "Fonts.xaml";

        /// <summary>
        /// Get Constants resources by palette name; 
        /// all the palette have the same constants name, there will be a unique resource file 
        /// with different values considered by each palette
        /// </summary>
        private static ResourceDictionary GetConstantsByTheme(UnifiedUIPalettes palette)
        {
            return ResourceHelper.LoadResource(palette.GetDescription().Replace("Palette", "Constants"));
        }

        private static ResourceDictionary GetFontsByTheme(UnifiedUIPalettes palette)
        {
            return ResourceHelper.LoadResource(palette.GetDescription().Replace("Palette", "Fonts"));
        }

        /// <summary>
        /// Load the application style and change the user palette
        /// </summary>
        public static void LoadStyle(Application application, UnifiedUIPalettes palette = UnifiedUIPalettes.DarkPalette)
        {
            // The old entry is removed only after the new dictionary has loaded, so a failed load
            // never leaves the application without constants.
            var constantsDictionary = GetConstantsByTheme(palette);
            if (constantsDictionary != null)
            {
                var currentConstantsResource = GetCurrentConstants(application);

                if(currentConstantsResource != null)
                {
                    application.Resources.MergedDictionaries.Remove(currentConstantsResource);
                }

                application.Resources.MergedDictionaries.Add(constantsDictionary);
            }

            var fonstDictionary = GetFontsByTheme(palette);
            if (fonstDictionary != null)
            {
                var currentFontsResource = GetCurrentFonts(application);

                if (currentFontsResource != null)
                {
                    application.Resources.MergedDictionaries.Remove(currentFontsResource);
                }

                application.Resources.MergedDictionaries.Add(fonstDictionary);
            }

            /// Styles
            var style = GetStyle();
            if (!application.Resources.MergedDictionaries.Contains(style))
            {
                application.Resources.MergedDictionaries.Add(style);
            }

            /// Palette
            var paletteDictionary = GetPalette(palette);
            if (paletteDictionary != null)
            {
                var currentPaletteResource = GetCurrentPalette(application);

                if (currentPaletteResource != null)
                {
                    application.Resources.MergedDictionaries.Remove(currentPaletteResource);
                }

                application.Resources.MergedDictionaries.Add(paletteDictionary);
            }
        }

        /// Resource Utils Functions
        public static ResourceDictionary GetCurrentPalette(Application application)
        {
            // Returns whichever merged dictionary ResourceHelper matches by file name. A
            // dictionary from another palette with the same file name also matches.
            return ResourceHelper.GetResourceByFileName(application, palettePattern);
        }

        public static ResourceDictionary GetCurrentConstants(Application application)
        {
            return ResourceHelper.GetResourceByFileName(application, constantsPattern);
        }

        public static ResourceDictionary GetCurrentFonts(Application application)
        {
            return ResourceHelper.GetResourceByFileName(application, fontsPattern);
        }

        /// <summary>
        /// Loads the style lazily and shares the same cache as LoadStyle.
        /// </summary>
        public static ResourceDictionary GetStyle()
        {
            if(styleDictionary == null)
            {
                styleDictionary = ResourceHelper.LoadResource(defaultStyle);
            }
            return styleDictionary;
        }

        /// <summary>
        /// Load the resource dictionary of the given palette
        /// </summary>
        public static ResourceDictionary GetPalette(UnifiedUIPalettes palette)
        {
            return ResourceHelper.LoadResource(palette.GetDescription());
        }
    }
}
