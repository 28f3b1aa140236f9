// Stand-in for AdornedBitmapSourceConversions of the outside Rendario imaging library: moves images between RawImage, WPF bitmaps and adorned image streams.
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Common.Imaging;

namespace Rendario.Imaging
{
    public static class AdornedBitmapSourceConversions
    {
        /// <summary>
        /// A bitmap of the image's pixels, copied, so the image may be disposed afterwards.
        /// </summary>
        public static AdornedBitmapSource ToAdornedBitmapSource(this RawImage image)
        {
            return new AdornedBitmapSource(image, false);
        }

        public static IAdornedBitmapSource ToIAdornedBitmapSource(this RawImage image)
        {
            return image.ToAdornedBitmapSource();
        }

        public static RawImage ToRawImage(this IAdornedBitmapSource bitmap)
        {
            var adorned = bitmap as AdornedBitmapSource;
            return adorned != null ? adorned.ToRawImage() : bitmap.Image.ToRawImage();
        }

        /// <summary>
        /// Reads a grey WPF bitmap (8 or 16 bits, or 32-bit float) into a new image of the same depth; other formats are read as 8-bit grey.
        /// </summary>
        public static RawImage ToRawImage(this BitmapSource bitmap)
        {
            int width = bitmap.PixelWidth;
            int height = bitmap.PixelHeight;
            RawImage result;
            if (bitmap.Format == PixelFormats.Gray16)
            {
                var words = new ushort[width * height];
                bitmap.CopyPixels(words, width * 2, 0);
                result = new RawImage(width, height, RawImage.Encoding.UnsignedInt, 16, RawImage.Access.ReadWrite);
                Fill(result, i => words[i]);
            }
            else if (bitmap.Format == PixelFormats.Gray32Float)
            {
                var floats = new float[width * height];
                bitmap.CopyPixels(floats, width * 4, 0);
                result = new RawImage(width, height, RawImage.Encoding.Float, 32, RawImage.Access.ReadWrite);
                Fill(result, i => floats[i]);
            }
            else
            {
                BitmapSource grey = bitmap.Format == PixelFormats.Gray8 ? bitmap : new FormatConvertedBitmap(bitmap, PixelFormats.Gray8, null, 0);
                var data = new byte[width * height];
                grey.CopyPixels(data, width, 0);
                result = new RawImage(width, height, RawImage.Encoding.UnsignedInt, 8, RawImage.Access.ReadWrite);
                Fill(result, i => data[i]);
            }

            return result;
        }

        /// <summary>
        /// The bitmap as a TIFF image stream, with its metadata.
        /// </summary>
        public static IAdornedImageStream ToAdornedImageStream(this IAdornedBitmapSource bitmap)
        {
            string fileName = Path.GetTempFileName();
            try
            {
                bitmap.Save(fileName);
                var stream = new AdornedImageStream(fileName);
                if (bitmap.Metadata != null)
                {
                    stream.Metadata = bitmap.Metadata;
                }

                stream.ContextAsString = bitmap.ContextAsString ?? stream.ContextAsString;

                return stream;
            }
            finally
            {
                File.Delete(fileName);
            }
        }

        private static void Fill(RawImage image, System.Func<int, double> pixel)
        {
            int width = image.Size.Width;
            for (int y = 0; y < image.Size.Height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    image[x, y] = pixel(y * width + x);
                }
            }
        }
    }
}
