// Stand-in for MeasureShiftTask of the outside Rendario.Applications.Common.Tasks library: measures the shift of the second
// image against the first by cross-correlation. Both images (cropped to their common size, binned to the maximum size)
// are filtered as the settings say (X-rays, median, taper, Hanning window), made zero-mean (and of unit variance for a
// normalized correlation), correlated through their spectra (mutual correlation optional) within the Gaussian band pass;
// the correlation's peak, refined to sub-pixel, is the shift. The correlation image (zero shift at its centre) carries
// the shift (input pixels) and the peak in its custom data.
using System;
using System.Linq;
using System.Numerics;
using MathNet.Numerics.IntegralTransforms;
using Rendario.Imaging;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Tasks
{
    public class MeasureShiftTask : ITask
    {
        public const string ShiftXKey = "ShiftX";
        public const string ShiftYKey = "ShiftY";
        public const string PeakXKey = "CorrelationPeakX";
        public const string PeakYKey = "CorrelationPeakY";
        public const string PeakValueKey = "CorrelationPeakValue";

        public MicroscopeImage Image1 { get; set; }

        public MicroscopeImage Image2 { get; set; }

        public MeasureShiftSettings Settings { get; set; } = new MeasureShiftSettings();

        public bool NormalizedCrossCorrelation { get; set; }

        public bool ReturnFilteredInputImages { get; set; }

        public MicroscopeImage CrossCorrelationImage { get; private set; }

        public MicroscopeImage FilteredImage1 { get; private set; }

        public MicroscopeImage FilteredImage2 { get; private set; }

        public void Execute()
        {
            if (Image1?.RawImage == null || Image2?.RawImage == null)
            {
                throw new TaskFailedException("Two images are needed to measure a shift.");
            }

            var first = CalibrationImaging.Pixels(Image1.RawImage);
            var second = CalibrationImaging.Pixels(Image2.RawImage);
            int height = Math.Min(first.GetLength(0), second.GetLength(0)), width = Math.Min(first.GetLength(1), second.GetLength(1));
            int bin = Settings.MaximumImageSize > 0 ? Math.Max(1, (int)Math.Ceiling(Math.Max(width, height) / (double)Settings.MaximumImageSize)) : 1;
            var a = Filter(Bin(first, width, height, bin));
            var b = Filter(Bin(second, width, height, bin));
            int h = a.GetLength(0), w = a.GetLength(1);

            var spectrum1 = Fourier2D(a, false);
            var spectrum2 = Fourier2D(b, false);
            var product = new Complex[h, w];
            for (int y = 0; y < h; y++)
            for (int x = 0; x < w; x++)
            {
                var value = Complex.Conjugate(spectrum1[y, x]) * spectrum2[y, x];
                if (Settings.UseMutualCorrelation && value.Magnitude > 0)
                {
                    value /= Math.Sqrt(value.Magnitude);
                }

                product[y, x] = value * BandPass(x, y, w, h);
            }

            var inverse = Fourier2D(product, true);
            var correlation = new double[h, w];
            for (int y = 0; y < h; y++)
            for (int x = 0; x < w; x++)
            {
                // The zero shift goes to the centre.
                correlation[(y + h / 2) % h, (x + w / 2) % w] = inverse[y, x].Real / (NormalizedCrossCorrelation ? (double)w * h : 1);
            }

            int cx = w / 2, cy = h / 2;
            if (Settings.SuppressPeakAtZero && w > 2 && h > 2)
            {
                correlation[cy, cx] = (correlation[cy - 1, cx] + correlation[cy + 1, cx] + correlation[cy, cx - 1] + correlation[cy, cx + 1]) / 4;
            }

            int px = cx, py = cy;
            double peak = double.NegativeInfinity;
            for (int y = 0; y < h; y++)
            for (int x = 0; x < w; x++)
            {
                if (Settings.ExcludePeakAtZero && x == cx && y == cy)
                {
                    continue;
                }

                if (correlation[y, x] > peak)
                {
                    peak = correlation[y, x];
                    px = x;
                    py = y;
                }
            }

            double peakX = px + SubPixel(correlation, px, py, 1, 0), peakY = py + SubPixel(correlation, px, py, 0, 1);
            CrossCorrelationImage = ToImage(correlation);
            CrossCorrelationImage.CustomData[ShiftXKey] = (peakX - cx) * bin;
            CrossCorrelationImage.CustomData[ShiftYKey] = (peakY - cy) * bin;
            CrossCorrelationImage.CustomData[PeakXKey] = peakX;
            CrossCorrelationImage.CustomData[PeakYKey] = peakY;
            CrossCorrelationImage.CustomData[PeakValueKey] = peak;
            if (ReturnFilteredInputImages)
            {
                FilteredImage1 = ToImage(a);
                FilteredImage2 = ToImage(b);
            }
        }

        private static double[,] Bin(double[,] pixels, int width, int height, int bin)
        {
            int w = Math.Max(1, width / bin), h = Math.Max(1, height / bin);
            var binned = new double[h, w];
            for (int y = 0; y < h * bin && y < height; y++)
            for (int x = 0; x < w * bin && x < width; x++)
            {
                binned[y / bin, x / bin] += pixels[y, x] / (bin * bin);
            }

            return binned;
        }

        private double[,] Filter(double[,] image)
        {
            int h = image.GetLength(0), w = image.GetLength(1);
            double mean = image.Cast<double>().Average();
            double deviation = Math.Sqrt(image.Cast<double>().Sum(v => (v - mean) * (v - mean)) / image.Length);
            var result = (double[,])image.Clone();
            if (Settings.RemoveHotPixels)
            {
                for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    if (Math.Abs(result[y, x] - mean) > 6 * deviation)
                    {
                        result[y, x] = mean;
                    }
                }
            }

            if (Settings.MedianFilterSize > 1)
            {
                result = Median(result, Settings.MedianFilterSize / 2);
            }

            mean = result.Cast<double>().Average();
            int taperX = (int)(Settings.RelativeTaperSize * w / 2), taperY = (int)(Settings.RelativeTaperSize * h / 2);
            for (int y = 0; y < h; y++)
            for (int x = 0; x < w; x++)
            {
                double weight = Taper(x, w, taperX) * Taper(y, h, taperY);
                if (Settings.ApplyHanningWindow)
                {
                    weight *= (0.5 - 0.5 * Math.Cos(2 * Math.PI * (x + 0.5) / w)) * (0.5 - 0.5 * Math.Cos(2 * Math.PI * (y + 0.5) / h));
                }

                result[y, x] = (result[y, x] - mean) * weight;
            }

            if (NormalizedCrossCorrelation)
            {
                double norm = Math.Sqrt(result.Cast<double>().Sum(v => v * v) / result.Length);
                for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    result[y, x] = norm > 0 ? result[y, x] / norm : 0;
                }
            }

            return result;
        }

        private static double Taper(int position, int size, int taper)
        {
            int distance = Math.Min(position, size - 1 - position);
            return taper <= 0 || distance >= taper ? 1 : 0.5 - 0.5 * Math.Cos(Math.PI * (distance + 0.5) / taper);
        }

        private static double[,] Median(double[,] image, int radius)
        {
            int h = image.GetLength(0), w = image.GetLength(1);
            var result = new double[h, w];
            var window = new double[(2 * radius + 1) * (2 * radius + 1)];
            for (int y = 0; y < h; y++)
            for (int x = 0; x < w; x++)
            {
                int n = 0;
                for (int dy = -radius; dy <= radius; dy++)
                for (int dx = -radius; dx <= radius; dx++)
                {
                    window[n++] = image[Math.Min(h - 1, Math.Max(0, y + dy)), Math.Min(w - 1, Math.Max(0, x + dx))];
                }

                Array.Sort(window, 0, n);
                result[y, x] = window[n / 2];
            }

            return result;
        }

        /// <summary>
        /// The band pass weight of a frequency, its radius relative to the Nyquist frequency.
        /// </summary>
        private double BandPass(int x, int y, int w, int h)
        {
            double fx = (x <= w / 2 ? x : x - w) / (w / 2.0), fy = (y <= h / 2 ? y : y - h) / (h / 2.0);
            double radius = Math.Sqrt(fx * fx + fy * fy), weight = 1;
            double high = Settings.BandPassGaussianHighFrequency, low = Settings.BandPassGaussianLowFrequency;
            if (high > 0 && high < 1 && radius > high)
            {
                weight *= Edge(radius - high, Settings.BandPassGaussianHighSigma);
            }

            if (low > 0 && radius < low)
            {
                weight *= Edge(low - radius, Settings.BandPassGaussianLowSigma);
            }

            return weight;
        }

        private static double Edge(double distance, double sigma) => sigma > 0 ? Math.Exp(-distance * distance / (2 * sigma * sigma)) : 0;

        private static Complex[,] Fourier2D(double[,] values, bool inverse)
        {
            var complex = new Complex[values.GetLength(0), values.GetLength(1)];
            for (int y = 0; y < values.GetLength(0); y++)
            for (int x = 0; x < values.GetLength(1); x++)
            {
                complex[y, x] = values[y, x];
            }

            return Fourier2D(complex, inverse);
        }

        private static Complex[,] Fourier2D(Complex[,] values, bool inverse)
        {
            int h = values.GetLength(0), w = values.GetLength(1);
            var result = (Complex[,])values.Clone();
            var row = new Complex[w];
            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++) row[x] = result[y, x];
                Transform(row, inverse);
                for (int x = 0; x < w; x++) result[y, x] = row[x];
            }

            var column = new Complex[h];
            for (int x = 0; x < w; x++)
            {
                for (int y = 0; y < h; y++) column[y] = result[y, x];
                Transform(column, inverse);
                for (int y = 0; y < h; y++) result[y, x] = column[y];
            }

            return result;
        }

        private static void Transform(Complex[] samples, bool inverse)
        {
            if (inverse)
            {
                Fourier.Inverse(samples, FourierOptions.Matlab);
            }
            else
            {
                Fourier.Forward(samples, FourierOptions.Matlab);
            }
        }

        /// <summary>
        /// The offset of a parabola's top through the peak and its two neighbours along the axis.
        /// </summary>
        private static double SubPixel(double[,] values, int x, int y, int dx, int dy)
        {
            int h = values.GetLength(0), w = values.GetLength(1);
            if (x - dx < 0 || y - dy < 0 || x + dx >= w || y + dy >= h)
            {
                return 0;
            }

            double before = values[y - dy, x - dx], at = values[y, x], after = values[y + dy, x + dx];
            double curvature = before - 2 * at + after;
            return curvature < 0 ? 0.5 * (before - after) / curvature : 0;
        }

        private static MicroscopeImage ToImage(double[,] values)
        {
            int h = values.GetLength(0), w = values.GetLength(1);
            double min = values.Cast<double>().Min(), max = values.Cast<double>().Max();
            double scale = max > min ? ushort.MaxValue / (max - min) : 0;
            var raw = new RawImage(w, h, RawImage.Encoding.UnsignedInt, 16, RawImage.Access.ReadWrite);
            using (var pixels = raw.GetWriteAccess<ushort>())
            {
                for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    pixels[y, x] = (ushort)((values[y, x] - min) * scale);
                }
            }

            return new MicroscopeImage(raw);
        }
    }
}
