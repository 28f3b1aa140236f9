// Stand-in for the noise generators of the outside imaging library's RIPL: additive Gaussian noise.
using System;

namespace Rendario.Imaging
{
    public class RiplNoise
    {
        private readonly Random random = new Random();

        /// <summary>
        /// Adds Gaussian noise of the given standard deviation to every pixel of the image and
        /// writes the result into target, which may be the image itself.
        /// </summary>
        public void Gauss(RawImage image, double sigma, RawImage target)
        {
            for (int y = 0; y < image.Size.Height; y++)
            {
                for (int x = 0; x < image.Size.Width; x++)
                {
                    // Box-Muller: two uniform samples give one standard normal sample.
                    double u1 = 1.0 - random.NextDouble(), u2 = random.NextDouble();
                    double normal = Math.Sqrt(-2.0 * Math.Log(u1)) * Math.Cos(2.0 * Math.PI * u2);
                    target[x, y] = image[x, y] + sigma * normal;
                }
            }
        }
    }
}
