// Stands in for the maker's algorithms library: a symmetric, normalized co-occurrence matrix of
// horizontally and vertically adjacent pixel pairs that both lie in the mask, with the grey values
// binned over [minIntensity, maxIntensity].
using System;
using Rendario.Imaging;

namespace Rendario.Applications.Common.Algorithms.ImageFeatures
{
    public class GreyLevelCoocurrenceMatrixBuilder : IGreyLevelCoocurrenceMatrixBuilder
    {
        public double[,] BuildMaskedGlcm(RawImage image, RawImage mask, double minIntensity, double maxIntensity, int bins)
        {
            var pixels = PixelReader.Read(image);
            var maskPixels = mask == null ? null : PixelReader.Read(mask);
            int height = pixels.GetLength(0), width = pixels.GetLength(1);
            double binWidth = maxIntensity > minIntensity ? (maxIntensity - minIntensity) / bins : 1;
            int Bin(int y, int x) => Math.Max(0, Math.Min(bins - 1, (int)((pixels[y, x] - minIntensity) / binWidth)));
            bool In(int y, int x) => maskPixels == null || maskPixels[y, x] != 0;

            var glcm = new double[bins, bins];
            double total = 0;
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    if (!In(y, x)) continue;
                    foreach (var (ny, nx) in new[] { (y, x + 1), (y + 1, x) })
                    {
                        if (ny >= height || nx >= width || !In(ny, nx)) continue;
                        int a = Bin(y, x), b = Bin(ny, nx);
                        glcm[a, b]++;
                        glcm[b, a]++;
                        total += 2;
                    }
                }
            if (total > 0)
            {
                for (int i = 0; i < bins; i++)
                    for (int j = 0; j < bins; j++)
                        glcm[i, j] /= total;
            }
            return glcm;
        }
    }
}
