using System;
using Rendario.Imaging;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Controls.ImageDisplayHelpers
{
    /// <summary>
    /// The power spectrum that an image display shows for an image: the modulus of its Fourier transform, the zero
    /// frequency in the centre, on a logarithmic scale when asked.
    /// </summary>
    public static class FilterAndFftCalculation
    {
        public static RawImage CalculateFftRawImage(bool logarithmic, RawImage image)
        {
            using (var ripl = new RIPL())
            using (var halfComplex = ripl.Transforms.RawFFT(image))
            using (var spectrum = ripl.Fourier.ExpandHalfComplex(halfComplex))
            using (var modulus = ripl.Complex.Modulus(spectrum))
            {
                var result = ripl.Transforms.ShuffleQuads(modulus);
                if (logarithmic)
                {
                    using (var pixels = result.GetWriteAccess<float>())
                    {
                        for (int y = 0; y < result.Size.Height; y++)
                        {
                            for (int x = 0; x < result.Size.Width; x++)
                            {
                                pixels[y, x] = (float)Math.Log(1 + pixels[y, x]);
                            }
                        }
                    }
                }

                return result;
            }
        }
    }
}
