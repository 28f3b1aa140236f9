/*
 * Describes a saved pyramid by its folder, full image size, square tile size and level count, and
 * locates tiles in it. PyramidInfoLoader builds it from pyramid.txt.
 */
using System.Drawing;
using System.Globalization;
using System.IO;
using Rendario.Applications.NanoMineral.ProcessingTypes;

namespace NanoAppLib.Classification.Pyramids
{
    /// <summary>
    /// A pyramid written by PyramidTiles.
    /// </summary>
    public class PyramidInfo : IPyramidInfo
    {
        public PyramidInfo(string path, Size imageSize, int tileSize, int levels)
        {
            Path = path;
            ImageSize = imageSize;
            TileSize = new Size(tileSize, tileSize);
            Levels = levels;
        }

        public string Path { get; }
        public Size ImageSize { get; }
        public Size TileSize { get; }
        public int Levels { get; }

        public string PathToTile(int level, int column, int row) => TilePath(Path, level, column, row);

        /// <summary>
        /// PyramidTiles names the files it writes with this same method, so the reader and the
        /// writer agree: level 2, column 3, row 1 is 2/3_1.png in the folder.
        /// </summary>
        internal static string TilePath(string path, int level, int column, int row)
            => System.IO.Path.Combine(path, level.ToString(CultureInfo.InvariantCulture), string.Format(CultureInfo.InvariantCulture, "{0}_{1}.png", column, row));
    }
}
