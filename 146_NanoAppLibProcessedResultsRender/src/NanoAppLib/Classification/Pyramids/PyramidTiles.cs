/*
 * Save first copies the whole image from the pixel callback into one array, then loops. Each pass
 * writes the current level as tiles and counts it. It stops once the level fits in one tile;
 * otherwise it halves the level into a new array and goes on. ColourPyramid and GrayScalePyramid
 * supply the callback from their buffers. Tile file names come from PyramidInfo.TilePath, which
 * PyramidInfo also uses to find them again. pyramid.txt is written last.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;

namespace NanoAppLib.Classification.Pyramids
{
    /// <summary>
    /// Writes an image as a pyramid: PNG tiles of TileSize pixels in one folder per level, level 0
    /// at full resolution and each further level half the size of the one before (2x2 averages),
    /// up to the level that fits in one tile; pyramid.txt holds width, height, tile size and levels.
    /// </summary>
    internal static class PyramidTiles
    {
        public const int TileSize = 256;
        public const string InfoFileName = "pyramid.txt";

        public static void Save(string path, Size imageSize, Func<int, int, Color> pixel)
        {
            var width = imageSize.Width;
            var height = imageSize.Height;
            var level = new Color[width * height];
            for (var y = 0; y < height; y++)
                for (var x = 0; x < width; x++)
                    level[y * width + x] = pixel(x, y);

            var levels = 0;
            while (true)
            {
                WriteLevel(path, levels, level, width, height);
                levels++;
                // The check comes after the write, so even a one-tile image has a level 0. For 600
                // x 300, levels of 600 x 300, 300 x 150 and 150 x 75 are written, and pyramid.txt
                // reads "600 300 256 3".
                if (width <= TileSize && height <= TileSize)
                    break;

                // Rounding up keeps a last odd row or column: a width of 5 becomes 3, and the
                // third pixel averages column 4 alone.
                var nextWidth = (width + 1) / 2;
                var nextHeight = (height + 1) / 2;
                var next = new Color[nextWidth * nextHeight];
                for (var y = 0; y < nextHeight; y++)
                    for (var x = 0; x < nextWidth; x++)
                        next[y * nextWidth + x] = Average(level, width, height, 2 * x, 2 * y);

                level = next;
                width = nextWidth;
                height = nextHeight;
            }

            File.WriteAllText(Path.Combine(path, InfoFileName),
                string.Join(" ", new[] { imageSize.Width, imageSize.Height, TileSize, levels }).ToString(CultureInfo.InvariantCulture));
        }

        private static Color Average(Color[] image, int width, int height, int x0, int y0)
        {
            // At the right and bottom edges the 2x2 block is cut to the pixels that exist, so n is
            // 1, 2 or 4 and never 0. Each channel is averaged on its own with integer division,
            // which drops the remainder.
            int a = 0, r = 0, g = 0, b = 0, n = 0;
            for (var y = y0; y < Math.Min(y0 + 2, height); y++)
            {
                for (var x = x0; x < Math.Min(x0 + 2, width); x++)
                {
                    var c = image[y * width + x];
                    a += c.A;
                    r += c.R;
                    g += c.G;
                    b += c.B;
                    n++;
                }
            }

            return Color.FromArgb(a / n, r / n, g / n, b / n);
        }

        private static void WriteLevel(string path, int levelIndex, Color[] image, int width, int height)
        {
            var folder = Path.Combine(path, levelIndex.ToString(CultureInfo.InvariantCulture));
            Directory.CreateDirectory(folder);
            for (var row = 0; row * TileSize < height; row++)
            {
                for (var column = 0; column * TileSize < width; column++)
                {
                    // Edge tiles are cut to what is left: at 600 pixels wide, columns 0 and 1 are
                    // 256 wide and column 2 is 88.
                    var tileWidth = Math.Min(TileSize, width - column * TileSize);
                    var tileHeight = Math.Min(TileSize, height - row * TileSize);
                    using (var tile = new Bitmap(tileWidth, tileHeight, PixelFormat.Format32bppArgb))
                    {
                        for (var y = 0; y < tileHeight; y++)
                            for (var x = 0; x < tileWidth; x++)
                                tile.SetPixel(x, y, image[(row * TileSize + y) * width + column * TileSize + x]);
                        tile.Save(PyramidInfo.TilePath(path, levelIndex, column, row), ImageFormat.Png);
                    }
                }
            }
        }
    }
}
