// Stand-in for the transforms of the outside imaging library's RIPL: the 2-D Fourier transform and its
// inverse over the served MathNet.Numerics, and the quadrant swap that puts the zero frequency in the centre.
using System.Numerics;
using MathNet.Numerics.IntegralTransforms;

namespace Rendario.Imaging
{
    public class RiplTransforms
    {
        /// <summary>
        /// The forward transform of a real image, unscaled, in the half-complex layout: the columns
        /// 0 … width / 2 of each row, which determine the rest (the width is even).
        /// </summary>
        public RawImage RawFFT(RawImage image)
        {
            int width = image.Size.Width, height = image.Size.Height;
            var samples = new Complex[width * height];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    samples[y * width + x] = new Complex(image[x, y], 0);
                }
            }

            Transform2D(samples, width, height, Fourier.Forward);
            var result = new RawImage(new System.Drawing.Size(width / 2 + 1, height), RawImage.Encoding.COMPLEX_PAIR, 64, RawImage.Access.ReadWrite);
            using (var writer = result.GetWriteAccess<ComplexPair>())
            {
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x <= width / 2; x++)
                    {
                        var value = samples[y * width + x];
                        writer[y, x] = new ComplexPair { Real = (float)value.Real, Imaginary = (float)value.Imaginary };
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// The inverse transform of a full complex image, scaled by 1 / (width * height).
        /// </summary>
        public RawImage IFFT(RawImage image)
        {
            int width = image.Size.Width, height = image.Size.Height;
            var samples = new Complex[width * height];
            using (var reader = image.GetReadAccess<ComplexPair>())
            {
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        var value = reader[y, x];
                        samples[y * width + x] = new Complex(value.Real, value.Imaginary);
                    }
                }
            }

            Transform2D(samples, width, height, Fourier.Inverse);
            var result = new RawImage(image.Size, RawImage.Encoding.COMPLEX_PAIR, 64, RawImage.Access.ReadWrite);
            using (var writer = result.GetWriteAccess<ComplexPair>())
            {
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        var value = samples[y * width + x];
                        writer[y, x] = new ComplexPair { Real = (float)value.Real, Imaginary = (float)value.Imaginary };
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Transforms the rows, then the columns, of samples kept row after row; the forward
        /// transform is unscaled, the inverse scaled by 1 / (width * height).
        /// </summary>
        private static void Transform2D(Complex[] samples, int width, int height, System.Action<Complex[], FourierOptions> transform)
        {
            var row = new Complex[width];
            for (int y = 0; y < height; y++)
            {
                System.Array.Copy(samples, y * width, row, 0, width);
                transform(row, FourierOptions.AsymmetricScaling);
                System.Array.Copy(row, 0, samples, y * width, width);
            }

            var column = new Complex[height];
            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    column[y] = samples[y * width + x];
                }

                transform(column, FourierOptions.AsymmetricScaling);
                for (int y = 0; y < height; y++)
                {
                    samples[y * width + x] = column[y];
                }
            }
        }

        /// <summary>
        /// Swaps the quadrants diagonally, so that the pixel (0, 0) lands in the centre.
        /// </summary>
        public RawImage ShuffleQuads(RawImage image)
        {
            int width = image.Size.Width, height = image.Size.Height;
            var result = new RawImage(image.Size, image.Descriptor.Encoding, image.Descriptor.Bits, RawImage.Access.ReadWrite);
            bool complex = image.Descriptor.Encoding == RawImage.Encoding.COMPLEX_PAIR;
            using (var reader = image.GetReadAccess<ComplexPair>())
            using (var writer = result.GetWriteAccess<ComplexPair>())
            {
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        int tx = (x + width / 2) % width, ty = (y + height / 2) % height;
                        if (complex)
                        {
                            writer[ty, tx] = reader[y, x];
                        }
                        else
                        {
                            result[tx, ty] = image[x, y];
                        }
                    }
                }
            }

            return result;
        }
    }
}
