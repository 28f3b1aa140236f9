/*
 * Keeps a colour image in memory as one ARGB int per pixel, row by row, and writes it out as a
 * tile pyramid through PyramidTiles on Save. The buffer comes from the PyramidImageCache by
 * folder, so pyramids opened on the same folder write into the same pixels, and Save stores
 * whatever all of them wrote.
 */
using System;
using System.Drawing;
using NanoMineralModel.Classification.Pyramids;
using Rendario.Applications.NanoMineral.BasicTypes;

namespace NanoAppLib.Classification.Pyramids
{
    /// <summary>
    /// A pyramid of colours; pixels never written are transparent.
    /// </summary>
    public class ColourPyramid : IColourPyramid, IDisposable
    {
        public delegate IColourPyramid Factory(string pyramidPath, Size imageSize, PyramidImageCache pyramidImageCache);

        private readonly string _path;
        private readonly Size _imageSize;
        private readonly int[] _argb;

        public ColourPyramid(string pyramidPath, Size imageSize, PyramidImageCache pyramidImageCache)
        {
            _path = pyramidPath;
            _imageSize = imageSize;
            _argb = pyramidImageCache.GetOrAdd(pyramidPath, () => new int[imageSize.Width * imageSize.Height]);
        }

        public void Write(IImageRegion region, Color value)
        {
            foreach (var p in region.IncludedPixels)
            {
                // Pixels of the region that fall outside the image are skipped rather than
                // failing; the pixel at (x, y) lives at index y * width + x.
                if (p.X >= 0 && p.Y >= 0 && p.X < _imageSize.Width && p.Y < _imageSize.Height)
                    _argb[p.Y * _imageSize.Width + p.X] = value.ToArgb();
            }
        }

        public void Save() => PyramidTiles.Save(_path, _imageSize, (x, y) => Color.FromArgb(_argb[y * _imageSize.Width + x]));

        public void Dispose()
        {
        }
    }
}
