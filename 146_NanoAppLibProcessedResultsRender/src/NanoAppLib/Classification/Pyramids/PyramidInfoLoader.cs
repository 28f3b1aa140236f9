/*
 * Reads back the description that PyramidTiles.Save writes.
 */
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;

namespace NanoAppLib.Classification.Pyramids
{
    public class PyramidInfoLoader
    {
        /// <summary>
        /// Reads the pyramid.txt of a pyramid folder.
        /// </summary>
        public PyramidInfo LoadFromPath(string path)
        {
            // The file holds width, height, tile size and levels as space-separated integers, in
            // that order; a missing file or a part that is not an integer throws.
            var values = File.ReadAllText(Path.Combine(path, PyramidTiles.InfoFileName)).Split(' ')
                .Select(v => int.Parse(v, CultureInfo.InvariantCulture)).ToArray();
            return new PyramidInfo(path, new Size(values[0], values[1]), values[2], values[3]);
        }
    }
}
