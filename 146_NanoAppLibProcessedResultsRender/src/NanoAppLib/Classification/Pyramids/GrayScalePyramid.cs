/*
 * Keeps a grey image in memory as one double per pixel, row by row. The buffer is taken from the
 * PyramidImageCache by folder, so pyramids on the same folder share it. On Save it is turned into
 * opaque grey tiles through PyramidTiles.
 */
using System;
using System.Drawing;
using NanoMineralModel.Classification.Pyramids;
using Rendario.Applications.NanoMineral.BasicTypes;

namespace NanoAppLib.Classification.Pyramids
{
    /// <summary>
    /// A pyramid of values from 0 to 1, saved as grey levels 0 to 255 (values outside are
    /// clamped).
    /// </summary>
    public class GrayScalePyramid : IGrayScalePyramid, IDisposable
    {
        public delegate IGrayScalePyramid Factory(string pyramidPath, Size imageSize, PyramidImageCache pyramidImageCache);

        private readonly string _path;
        private readonly Size _imageSize;
        private readonly double[] _values;

        public GrayScalePyramid(string pyramidPath, Size imageSize, PyramidImageCache pyramidImageCache)
        {
            _path = pyramidPath;
            _imageSize = imageSize;
            _values = pyramidImageCache.GetOrAdd(pyramidPath, () => new double[imageSize.Width * imageSize.Height]);
        }

        public void Write(IImageRegion region, double value)
        {
            foreach (var p in region.IncludedPixels)
            {
                // Region pixels outside the image are skipped, and a later write to a pixel
                // replaces the earlier one.
                if (p.X >= 0 && p.Y >= 0 && p.X < _imageSize.Width && p.Y < _imageSize.Height)
                    _values[p.Y * _imageSize.Width + p.X] = value;
            }
        }

        public void Save()
        {
            PyramidTiles.Save(_path, _imageSize, (x, y) =>
            {
                // Math.Round rounds halves to even: 0.5 gives 127.5, then 128, and 0.3 gives 76.5,
                // then 76. A pixel never written stays 0 and saves as black.
                var grey = (int)Math.Round(Math.Max(0, Math.Min(1, _values[y * _imageSize.Width + x])) * 255);
                return Color.FromArgb(255, grey, grey, grey);
            });
        }

        public void Dispose()
        {
        }
    }
}
