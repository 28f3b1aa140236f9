// Stand-in for AdornedBitmapSource of the outside Rendario imaging library: a displayable bitmap together with the metadata it was taken with.
// It keeps the pixels as a RawImage; the WPF bitmap is made from them when it is asked for.
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Rendario.Common.Metadata.Interfaces.Quantified;
using Rendario.Imaging.IO;

namespace Rendario.Imaging
{
    public class AdornedBitmapSource : IAdornedBitmapSource
    {
        private BitmapSource image;

        /// <summary>
        /// Loads the bitmap from an image file.
        /// </summary>
        public AdornedBitmapSource(string fileName)
            : this(ImageFileReader.Load(fileName))
        {
        }

        internal AdornedBitmapSource(RawImage pixels)
        {
            Pixels = pixels;
        }

        internal RawImage Pixels { get; }

        public IMetadataQuantified Metadata { get; set; }

        public BitmapSource Image => image ?? (image = CreateBitmap());

        public void Save(string fileName)
        {
            ImageFileWriter.Save(fileName, Pixels);
        }

        // Grey levels of up to 8 bits become an 8-bit bitmap, deeper ones a 16-bit bitmap; float pixels are clipped to 16 bits.
        private BitmapSource CreateBitmap()
        {
            int width = Pixels.Size.Width;
            int height = Pixels.Size.Height;
            bool eightBits = Pixels.Descriptor.Encoding != RawImage.Encoding.Float && Pixels.Descriptor.Bits <= 8;
            if (eightBits)
            {
                var data = new byte[width * height];
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        data[y * width + x] = (byte)Pixels[x, y];
                    }
                }

                return BitmapSource.Create(width, height, 96, 96, PixelFormats.Gray8, null, data, width);
            }

            int shift = Pixels.Descriptor.Encoding == RawImage.Encoding.Float ? 0 : 16 - System.Math.Min(16, Pixels.Descriptor.Bits);
            var words = new ushort[width * height];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    double value = System.Math.Max(0, System.Math.Min(ushort.MaxValue, Pixels[x, y] * (1 << shift)));
                    words[y * width + x] = (ushort)value;
                }
            }

            return BitmapSource.Create(width, height, 96, 96, PixelFormats.Gray16, null, words, width * 2);
        }
    }
}
