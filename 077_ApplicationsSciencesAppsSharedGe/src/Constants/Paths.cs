namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Constants
{
    using System;
    using System.IO;
    using System.Reflection;

    /// <summary>
    /// This file contains paths to be used in GeneralTem.UserInterfaceWpf.
    /// For example, relative paths for the plugin documentation.
    /// </summary>
    public static class Paths
    {
        /// <summary>
        /// Gets the directory of the currently executing assembly.
        /// </summary>
        public static string AssemblyDirectory
        {
            get
            {
                // CodeBase is a URI, so it is turned into a local path. Unescaping restores
                // characters such as spaces that appear as %20 in the URI.
                string codeBase = Assembly.GetExecutingAssembly().CodeBase;
                UriBuilder uri = new UriBuilder(codeBase);
                string path = Uri.UnescapeDataString(uri.Path);
                return Path.GetDirectoryName(path);
            }
        }

        /// <summary>
        /// Gets the image shift calibration user guide file path.
        /// </summary>
        public static string ImageShiftCalibrationUserGuidelineFile = Path.Combine(AssemblyDirectory, @"Documentation\ImageShiftCalibration_UserGuide.pdf");
    }
}
