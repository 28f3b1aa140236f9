namespace Applications.SciencesAppsShared.Infrastructure.Common
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Rendario.Applications.Common.Omp.Interface;

    /// <summary>
    /// Tells whether the application works offline, on its own offline instrument: the command line
    /// holds UseOffline, or the application settings set UseOffline to true.
    /// </summary>
    public static class OfflineApplicationHelper
    {
        public const string UseOfflineKey = "UseOffline";

        public static bool IsOffline(IEnumerable<string> commandLineArguments = null, IConfigHelper configHelper = null)
        {
            // The first command-line argument is the program path.
            var arguments = commandLineArguments ?? Environment.GetCommandLineArgs().Skip(1);
            return arguments.Any(x => string.Equals(x, UseOfflineKey, StringComparison.OrdinalIgnoreCase))
                   || (configHelper ?? new ConfigHelper()).GetBoolFromAppSettings(UseOfflineKey) == true;
        }
    }
}
