/*
 * Guards Windows-only code by throwing NotSupportedException, naming the feature and the current
 * OS description, when the process runs elsewhere.
 */
using System;
using System.Runtime.InteropServices;

namespace Core.Shared.Utilities.OS
{
    public static class OSUtils
    {
        public static void ThrowWhenNotWindows(string description)
        {
            if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                throw new NotSupportedException(description + " is not supported for " + RuntimeInformation.OSDescription);
            }
        }
    }
}
