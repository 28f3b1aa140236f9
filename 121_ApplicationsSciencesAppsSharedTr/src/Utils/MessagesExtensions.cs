using System;
using System.Linq;

namespace Applications.SciencesAppsShared.TrafficLight.UserInterfaceWpf.Utils
{
    /// <summary>
    /// Turns a node's messages into the text its tooltip shows.
    /// </summary>
    public static class MessagesExtensions
    {
        /// <summary>
        /// One message a line, empty messages left out; null when there is nothing to show.
        /// </summary>
        public static string ToToolTip(this string[] messages)
        {
            var lines = (messages ?? Array.Empty<string>()).Where(message => !string.IsNullOrEmpty(message)).ToArray();
            return lines.Length == 0 ? null : string.Join(Environment.NewLine, lines);
        }
    }
}
