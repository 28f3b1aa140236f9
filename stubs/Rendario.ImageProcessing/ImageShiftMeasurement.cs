// Stand-in for the image shift measurer of the outside Rendario image processing library: phase correlation over MathNet.Numerics' Fourier transform.
using System;
using System.Numerics;
using System.Windows;
using MathNet.Numerics.IntegralTransforms;
using Rendario.Imaging;

namespace Rendario.ImageProcessing.Interface.Raw
{
    internal class ImageShiftMeasurement : IImageShiftMeasurement
    {
        public Point MeasureImageAlignment(RawImage reference, RawImage image)
        {
            int width = Math.Min(reference.Size.Width, image.Size.Width);
            int height = Math.Min(reference.Size.Height, image.Size.Height);
            Complex[] a = Spectrum(reference, width, height);
            Complex[] b = Spectrum(image, width, height);

            // The normalised cross-power spectrum turns back into a peak at the shift.
            var cross = new Complex[a.Length];
            for (int i = 0; i < a.Length; i++)
            {
                Complex product = b[i] * Complex.Conjugate(a[i]);
                double magnitude = product.Magnitude;
                cross[i] = magnitude > 1e-12 ? product / magnitude : Complex.Zero;
            }

            Transform2D(cross, height, width, false);

            int best = 0;
            for (int i = 1; i < cross.Length; i++)
            {
                if (cross[i].Real > cross[best].Real)
                {
                    best = i;
                }
            }

            // The transform is stored row by row; shifts past half the size wrap around to negative ones.
            int dy = best / width;
            int dx = best % width;
            if (dx > width / 2)
            {
                dx -= width;
            }

            if (dy > height / 2)
            {
                dy -= height;
            }

            return new Point(dx, dy);
        }

        /// <summary>
        /// The 2D transform of samples stored row by row, as 1D transforms of the rows and then of the columns
        /// (the managed provider of MathNet.Numerics has no 2D transform).
        /// </summary>
        private static void Transform2D(Complex[] samples, int height, int width, bool forward)
        {
            var row = new Complex[width];
            for (int y = 0; y < height; y++)
            {
                Array.Copy(samples, y * width, row, 0, width);
                Transform(row, forward);
                Array.Copy(row, 0, samples, y * width, width);
            }

            var column = new Complex[height];
            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    column[y] = samples[y * width + x];
                }

                Transform(column, forward);
                for (int y = 0; y < height; y++)
                {
                    samples[y * width + x] = column[y];
                }
            }
        }

        private static void Transform(Complex[] samples, bool forward)
        {
            if (forward)
            {
                Fourier.Forward(samples, FourierOptions.Default);
            }
            else
            {
                Fourier.Inverse(samples, FourierOptions.Default);
            }
        }

        private static Complex[] Spectrum(RawImage image, int width, int height)
        {
            var samples = new Complex[width * height];
            double mean = 0;
            using (var read = image.GetReadAccess<double>())
            {
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        double value = read[y, x];
                        samples[y * width + x] = value;
                        mean += value;
                    }
                }
            }

            mean /= samples.Length;
            for (int i = 0; i < samples.Length; i++)
            {
                samples[i] -= mean;
            }

            Transform2D(samples, height, width, true);
            return samples;
        }
    }
}
