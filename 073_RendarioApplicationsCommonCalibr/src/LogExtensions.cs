/*
 * Logs a developer-level information message naming the calling member, filled in by
 * CallerMemberName, when a camera name is null, empty or whitespace; otherwise it does nothing.
 */
using System.Runtime.CompilerServices;
using Rendario.Applications.Common.Logging;

namespace Rendario.Applications.Common.CalibrationsAccess
{
    public static class LogExtensions
    {
        public static void WriteCameraNameIfEmpty(
            this LogMessage log,
            string cameraName,
            [CallerMemberName] string sourceMethod = null)
        {
            if (string.IsNullOrWhiteSpace(cameraName))
            {
                log.Developer2.Information(@"Empty camera name supplied in: " + sourceMethod + @".");
            }
        }
    }
}
