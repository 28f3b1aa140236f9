// Stand-in for the Fourier helpers of the outside imaging library's RIPL: the half-complex layout expanded to the full spectrum.
using System.Drawing;

namespace Rendario.Imaging
{
    public class RiplFourier
    {
        /// <summary>
        /// The full width x height spectrum of a real image from its half-complex columns 0 … width / 2,
        /// the others being the complex conjugates F(-u, -v).
        /// </summary>
        public RawImage ExpandHalfComplex(RawImage image)
        {
            int width = (image.Size.Width - 1) * 2, height = image.Size.Height;
            var result = new RawImage(new Size(width, height), RawImage.Encoding.COMPLEX_PAIR, 64, RawImage.Access.ReadWrite);
            using (var reader = image.GetReadAccess<ComplexPair>())
            using (var writer = result.GetWriteAccess<ComplexPair>())
            {
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        if (x <= width / 2)
                        {
                            writer[y, x] = reader[y, x];
                        }
                        else
                        {
                            var mirrored = reader[(height - y) % height, width - x];
                            writer[y, x] = new ComplexPair { Real = mirrored.Real, Imaginary = -mirrored.Imaginary };
                        }
                    }
                }
            }

            return result;
        }
    }
}
