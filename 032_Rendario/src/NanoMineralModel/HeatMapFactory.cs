using System;
using System.Drawing;
using System.Linq;
using RENDARIO.Applications.NanoMineral.BasicTypes.ProcessedResults;

namespace NanoMineralModel
{
    /// <summary>
    /// Builds heat maps: grey stretches of a texture histogram (normalised to its range,
    /// equalised by its cumulative counts, or as measured) and colourings of them.
    /// </summary>
    public static class HeatMapFactory
    {
        public static IHeatMap GrayscaleHeatMap { get; } = FromLevels(Enumerable.Range(0, 256).Select(i => (double)i).ToArray());

        public static IHeatMap CreatEqualisedFromHistogram(ThresholdedHistogram histogram) => FromLevels(Equalise(histogram, Identity()));

        public static IHeatMap CreateNormalisedFromHistogram(ThresholdedHistogram histogram) => FromLevels(Normalise(histogram, Identity()));

        public static IHeatMap CreateNormalisedEqualisedHistogram(ThresholdedHistogram histogram) => FromLevels(Equalise(histogram, Normalise(histogram, Identity())));

        public static IHeatMap CreateAsMeasuredNormalisedHistogram(ThresholdedHistogram histogram) => FromLevels(AsMeasured(histogram, Identity()));

        public static IHeatMap CreateAsMeasuredEqualisedHistogram(ThresholdedHistogram histogram) => FromLevels(AsMeasured(histogram, Equalise(histogram, Identity())));

        public static IHeatMap CreateAsMeasuredNormalisedEqualisedHistogram(ThresholdedHistogram histogram)
            => FromLevels(AsMeasured(histogram, Equalise(histogram, Normalise(histogram, Identity()))));

        /// <summary>
        /// Each level takes the colour that the heat map gives to the luminance of the level's
        /// colour in the grey map.
        /// </summary>
        public static IHeatMap ApplyHeatMapToHeatMapLuminance(IHeatMap grey, IHeatMap heatMap)
            => new HeatMap(Enumerable.Range(0, 256).Select(i => heatMap[Luminance(grey[(byte)i])]).ToArray());

        /// <summary>
        /// Each level takes the colour scaled by the level's luminance.
        /// </summary>
        public static IHeatMap ApplyColourToGrayScaleHeatmap(IHeatMap heatMap, Color colour)
            => new HeatMap(Enumerable.Range(0, 256).Select(i =>
            {
                var scale = Luminance(heatMap[(byte)i]) / 255.0;
                return Color.FromArgb(colour.A, (int)Math.Round(colour.R * scale), (int)Math.Round(colour.G * scale), (int)Math.Round(colour.B * scale));
            }).ToArray());

        public static byte Luminance(Color c) => (byte)Math.Round(0.299 * c.R + 0.587 * c.G + 0.114 * c.B);

        private static double[] Identity() => Enumerable.Range(0, 256).Select(i => (double)i).ToArray();

        /// <summary>
        /// Stretches the histogram's occupied range above its threshold onto 0-255.
        /// </summary>
        private static double[] Normalise(ThresholdedHistogram histogram, double[] levels)
        {
            var occupied = Enumerable.Range(histogram.Threshold, 256 - histogram.Threshold).Where(i => histogram.Counts[i] > 0).ToList();
            if (occupied.Count == 0)
                return levels;

            double low = occupied.First(), high = occupied.Last();
            return levels.Select(l => high > low ? Clamp((l - low) * 255.0 / (high - low)) : l).ToArray();
        }

        /// <summary>
        /// Maps each level to the share of counts at or below it (above the threshold), times 255.
        /// </summary>
        private static double[] Equalise(ThresholdedHistogram histogram, double[] levels)
        {
            var counts = histogram.Counts.Select((c, i) => i < histogram.Threshold ? 0 : c).ToArray();
            var total = (double)counts.Sum();
            if (total <= 0)
                return levels;

            var cumulative = new double[256];
            long running = 0;
            for (var i = 0; i < 256; i++)
            {
                running += counts[i];
                cumulative[i] = running * 255.0 / total;
            }

            return levels.Select(l => cumulative[(int)Clamp(l)]).ToArray();
        }

        /// <summary>
        /// Levels below the threshold stay black; the others keep their stretched value.
        /// </summary>
        private static double[] AsMeasured(ThresholdedHistogram histogram, double[] levels)
            => levels.Select((l, i) => i < histogram.Threshold ? 0 : l).ToArray();

        private static double Clamp(double value) => Math.Max(0, Math.Min(255, value));

        private static IHeatMap FromLevels(double[] levels)
            => new HeatMap(levels.Select(l => (int)Math.Round(Clamp(l))).Select(g => Color.FromArgb(255, g, g, g)).ToArray());
    }
}
