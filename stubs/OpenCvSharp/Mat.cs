// Stand-in for OpenCvSharp's Mat: a one-channel matrix of grey levels with its bit depth, which its callers only pass on and write out.
using System;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace OpenCvSharp
{
    public class Mat
    {
        private readonly double[] values;

        public Mat(int rows, int cols, int bits)
        {
            Rows = rows;
            Cols = cols;
            Bits = bits;
            values = new double[rows * cols];
        }

        public int Rows { get; }

        public int Cols { get; }

        /// <summary>
        /// The grey-level depth: 8 bits or fewer are written as 8-bit pixels, more as 16-bit ones.
        /// </summary>
        public int Bits { get; }

        public double this[int row, int col]
        {
            get { return values[row * Cols + col]; }
            set { values[row * Cols + col] = value; }
        }

        /// <summary>
        /// The matrix encoded as an image file of the given extension (".png", ".tif" or ".bmp").
        /// </summary>
        public MemoryStream ToMemoryStream(string ext)
        {
            BitmapEncoder encoder;
            switch (ext.ToLowerInvariant())
            {
                case ".png":
                    encoder = new PngBitmapEncoder();
                    break;
                case ".tif":
                case ".tiff":
                    encoder = new TiffBitmapEncoder();
                    break;
                case ".bmp":
                    encoder = new BmpBitmapEncoder();
                    break;
                default:
                    throw new ArgumentException($"No encoder for {ext}.", nameof(ext));
            }

            encoder.Frames.Add(BitmapFrame.Create(ToBitmapSource()));
            var stream = new MemoryStream();
            encoder.Save(stream);
            stream.Position = 0;
            return stream;
        }

        private BitmapSource ToBitmapSource()
        {
            if (Bits <= 8)
            {
                var bytes = new byte[values.Length];
                for (int i = 0; i < values.Length; i++)
                {
                    bytes[i] = (byte)Math.Max(0, Math.Min(byte.MaxValue, Math.Round(values[i])));
                }

                return BitmapSource.Create(Cols, Rows, 96, 96, PixelFormats.Gray8, null, bytes, Cols);
            }

            var words = new ushort[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                words[i] = (ushort)Math.Max(0, Math.Min(ushort.MaxValue, Math.Round(values[i])));
            }

            return BitmapSource.Create(Cols, Rows, 96, 96, PixelFormats.Gray16, null, words, Cols * 2);
        }
    }
}
