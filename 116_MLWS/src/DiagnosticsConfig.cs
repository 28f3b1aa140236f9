/*
 * Wraps one shared ActivitySource so callers can start named tracing activities.
 */
using System.Diagnostics;

namespace MLWS
{
    internal static class DiagnosticsConfig
    {
        public static Activity StartActivity(string name)
        {
            // Returns null when no listener is sampling this source.
            return _source.StartActivity(name);
        }

        static readonly ActivitySource _source = new ActivitySource("ML_WebService", "");
    }
}
