using System;

namespace JalsaFen.Core.Utilities.Compatibility
{
    public static class VersionUtils
    {
        /// <summary>
        /// Whether a used version works with the required one: the same major version, and not older.
        /// </summary>
        public static bool IsCompatibleWith(Version required, Version used)
        {
            return required != null && used != null && used.Major == required.Major && used >= required;
        }
    }
}
