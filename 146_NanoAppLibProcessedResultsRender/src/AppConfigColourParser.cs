/*
 * Turns an "R, G, B, A" text into a Color. GetColour tries the application setting first and falls
 * back to parsing the default, and both go through TryParse, so a setting and its default follow
 * the same rules. A missing setting reads as null and takes the default. A default that is not a
 * colour throws FormatException.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace NanoAppLib.ProcessedResultsRendering.TileImageProviderUtils
{
    /// <summary>
    /// Reads a colour from the application settings as "R, G, B, A"; the default where the
    /// setting is missing or not a colour.
    /// </summary>
    public static class AppConfigColourParser
    {
        public static Color GetColour(string key, string defaultValue)
        {
            return TryParse(ConfigurationManager.AppSettings[key], out var colour) ? colour : Parse(defaultValue);
        }

        private static Color Parse(string text)
        {
            if (!TryParse(text, out var colour))
                throw new FormatException($"'{text}' is not a colour as R, G, B, A");
            return colour;
        }

        private static bool TryParse(string text, out Color colour)
        {
            colour = Color.Empty;
            var parts = text?.Split(',').Select(p => p.Trim()).ToArray();
            if (parts == null || parts.Length != 4)
                return false;

            var values = new int[4];
            for (var i = 0; i < 4; i++)
            {
                if (!int.TryParse(parts[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out values[i]) || values[i] < 0 || values[i] > 255)
                    return false;
            }

            // Color.FromArgb takes alpha first, so the fourth part leads: "255, 128, 0, 200" gives
            // A 200, R 255, G 128, B 0.
            colour = Color.FromArgb(values[3], values[0], values[1], values[2]);
            return true;
        }
    }
}
