// Image helpers of the microscope access layer that no part holds: a raw image as a bitmap, as the bitmap acquisition hands it out.
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Rendario.Imaging;

namespace Rendario.Applications.SAL.ImageProcessing
{
    public static class ImageProcessor
    {
        /// <summary>
        /// The image as a grey 24-bit bitmap: each pixel is scaled from the image's bit depth to 0..255 (a float
        /// image is taken as 0..1).
        /// </summary>
        public static Bitmap ToBitmap(this RawImage image)
        {
            int width = image.Size.Width;
            int height = image.Size.Height;
            double fullScale = image.Descriptor.Encoding == RawImage.Encoding.Float ? 1.0 : System.Math.Pow(2, image.Descriptor.Bits) - 1;
            var bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
            var row = new byte[data.Stride];
            using (var pixels = image.GetReadAccess<double>())
            {
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        double grey = System.Math.Max(0, System.Math.Min(255, pixels[y, x] * 255 / fullScale));
                        row[3 * x] = row[3 * x + 1] = row[3 * x + 2] = (byte)System.Math.Round(grey);
                    }

                    Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, data.Stride);
                }
            }

            bitmap.UnlockBits(data);
            return bitmap;
        }
    }
}
