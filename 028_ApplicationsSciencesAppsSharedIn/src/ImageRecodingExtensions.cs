/*
 * Converts a 32bpp RGB bitmap into a 16-bit grayscale bitmap by weighting the channels into
 * luminance, bending it with a power curve set by signalStrength, and adding random noise averaged
 * over binning squared draws. Both bitmaps are locked, source bytes are copied into a managed
 * array, the destination array is filled pixel by pixel, then copied back before unlocking.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Applications.SciencesAppsShared.Infrastructure.Common
{
    public static class ImageRecodingExtensions
    {
        public static Bitmap From32BppRgbTo16BppGray(this Bitmap source, int binning, double signalStrength = 1.0)
        {
            // Any other input format yields a blank 16bpp bitmap of the same size instead of a
            // conversion.
            if (source.PixelFormat != System.Drawing.Imaging.PixelFormat.Format32bppRgb)
            {
                return new Bitmap(source.Width, source.Height, System.Drawing.Imaging.PixelFormat.Format16bppGrayScale);
            }

            Random random = new Random();
            
            Bitmap dest = new Bitmap(source.Width, source.Height, System.Drawing.Imaging.PixelFormat.Format16bppGrayScale);
            var srcBmpData = source.LockBits(new System.Drawing.Rectangle(0, 0, source.Width, source.Height),
                ImageLockMode.ReadOnly, source.PixelFormat);
            var dstBmpData = dest.LockBits(new System.Drawing.Rectangle(0, 0, dest.Width, dest.Height), ImageLockMode.WriteOnly, dest.PixelFormat);

            try
            {
                // Keeps full luminance fixed: with signalStrength 0.5, k is 1/255, so 255 squared
                // times k stays 255; with 1.0, k is 1 and the curve is identity.
                double k = 1 / Math.Pow(255.0, 1 / signalStrength - 1);

                int bppSrc = System.Drawing.Image.GetPixelFormatSize(source.PixelFormat) / 8;
                int bppDst = System.Drawing.Image.GetPixelFormatSize(dest.PixelFormat) / 8;

                byte[] src = new byte[srcBmpData.Stride * source.Height];
                byte[] dst = new byte[dstBmpData.Stride * dest.Height];

                System.Runtime.InteropServices.Marshal.Copy(srcBmpData.Scan0, src, 0, src.Length);

                for (int y = 0; y < source.Height; y++)
                {
                    for (int x = 0; x < source.Width; x++)
                    {
                        int indexSrc = y * srcBmpData.Stride + x * bppSrc;
                        int indexDst = y * dstBmpData.Stride + x * bppDst;

                        // A 32bpp pixel is laid out in memory as blue, green, red, then an unused
                        // byte.
                        byte srcB = src[indexSrc];
                        byte srcG = src[indexSrc + 1];
                        byte srcR = src[indexSrc + 2];

                        double lumGray = (srcB * 0.0722 + srcG * 0.7152 + srcR * 0.2126);

                        //Add noise to image to compensate binning
                        int noise = 0;
                        for (int i = 0; i < binning * binning; i++)
                        {
                            noise += random.Next(255 * 10);
                        }
                        // Each draw lies in 0..2549, so more binning narrows the mean toward about
                        // 1274.
                        int noiseMean = noise / (binning * binning);

                        double lumGrayMod = Math.Pow(lumGray, 1 / signalStrength) * k;

                        // Full-white luminance becomes 65025, leaving headroom below 65535 before
                        // noise is added.
                        int destNoisedValue = (int)(255.0 * lumGrayMod);
                        int destNoisedPlusValue = destNoisedValue + noiseMean;

                        // Sums past the 16-bit range saturate at 65535 instead of wrapping.
                        var destUshort = destNoisedPlusValue >= ushort.MaxValue ? ushort.MaxValue : (ushort)destNoisedPlusValue;

                        // Low byte first, forming a little-endian 16-bit sample.
                        dst[indexDst] = (byte)(255 & destUshort);
                        dst[indexDst + 1] = (byte)(255 & (destUshort >> 8));

                    }
                }

                System.Runtime.InteropServices.Marshal.Copy(dst, 0, dstBmpData.Scan0, dst.Length);


            }
            finally
            {
                // Unlocking in finally releases both bitmaps even if the pixel loop throws.
                source.UnlockBits(srcBmpData);
                dest.UnlockBits(dstBmpData);
            }

            return dest;
        }
    }
}
