namespace Applications.SciencesAppsShared.Infrastructure.Common
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using JalsaFen.Core.Utilities.Extensions;

    /// <summary>
    /// Provides helper methods for handling command line arguments.
    /// </summary>
    public static class CommandLineHelper
    {
        /// <summary>
        /// Gets the value of the commandline argument for the key.
        /// </summary>
        /// <param name="key">The key of which to get the commandline value.</param>
        /// <param name="commandLineArguments">The commandlinearguments which should be checked for a value.  
        /// If no value is provided <see cref="Environment"/> commandline will be used.</param>
        /// <returns>The value following the key, or an empty string when the key is not present.</returns>
        public static string GetCommandArgumentValue(string key, IEnumerable<string> commandLineArguments = null)
        {
            if (commandLineArguments == null)
            {
                // Without explicit arguments the process command line is searched; its first
                // element is the program path.
                commandLineArguments = Environment.GetCommandLineArgs();
            }

            // The first matching argument wins. A missing key yields string.Empty rather than
            // null.
            string keyValueStr = commandLineArguments.FirstOrDefault(x => x.ContainsIgnoreCase($"{key}="));
            if (keyValueStr == null)
            {
                return string.Empty;
            }
            // Splits at the first '=': "Mode=a=b" gives "a=b", and "Mode=" gives an empty string.
            int index = keyValueStr.IndexOf('=') + 1;
            return keyValueStr.Substring(index, keyValueStr.Length - index);
        }
    }
}
