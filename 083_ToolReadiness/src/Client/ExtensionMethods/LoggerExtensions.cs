using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace ToolReadiness.Client.ExtensionMethods
{
    internal static class LoggerExtensions
    {
        /// <summary>
        /// A missing logger becomes the null logger.
        /// </summary>
        public static ILogger OrDefault(this ILogger logger) => logger ?? NullLogger.Instance;
    }
}
