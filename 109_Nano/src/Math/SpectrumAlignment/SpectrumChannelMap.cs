/*
 * Maps each channel of a spectrum to a fractional source channel so that fitted peak positions
 * line up between two spectra, and resamples spectra through that map. Only element lines present
 * in both peak sets are kept. Each set's peak energies are sorted and converted to channel
 * positions, and the map is built piecewise between consecutive peak pairs.
 * MaximumChannelOrderingDeviation records the largest shift in the map; the alignment loop uses it
 * as its convergence measure and AddDelta recomputes it after each correction.
 */
namespace Nano.Math.SpectrumAlignment
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Rendario.Applications.NanoMineral.BasicTypes;
    using Gaussian;
    using JetBrains.Annotations;
    using MathNet.Numerics.Interpolation;

    public sealed class SpectrumChannelMap
    {
        public IDictionary<AtomicNumberLine, GaussianParameters> SourcePeakEnergy { get; }
        public IDictionary<AtomicNumberLine, GaussianParameters> DestinationPeakEnergy { get; }

        public double[] SourcePeakChannels { get; }
        public double[] DestinationPeakChannels { get; }

        public double ChannelResolutionKv { get; }

        public int ZeroPeakChannelOffset { get; }

        //
        // Index into this using the destination channel --> source channel
        //
        public double[] ChannelOrdering { get; }

        public double MaximumChannelOrderingDeviation { get; private set; }                   // In channels!

        public SpectrumChannelMap( [NotNull] IDictionary<AtomicNumberLine, GaussianParameters> sourcePeakEnergy, 
            [NotNull] IDictionary<AtomicNumberLine, GaussianParameters> destinationPeakEnergy, 
            double channelResolutionKv, int zeroPeakChannelOffset, int numChannels )
        {
            // Each dictionary is filtered to the keys shared with the other, so both peak arrays
            // have the same length as required below.
            SourcePeakEnergy = StorePeakEnergy(sourcePeakEnergy, destinationPeakEnergy);
            DestinationPeakEnergy = StorePeakEnergy(destinationPeakEnergy, sourcePeakEnergy);

            ChannelResolutionKv = channelResolutionKv;
            ZeroPeakChannelOffset = zeroPeakChannelOffset;

            SourcePeakChannels = ComputeChannelPositions( SourcePeakEnergy );
            DestinationPeakChannels = ComputeChannelPositions( DestinationPeakEnergy );

            ChannelOrdering = ComputeChannelResamplingToAlignPeaks( numChannels, SourcePeakChannels, DestinationPeakChannels );
            MaximumChannelOrderingDeviation = ComputeMaximumDeviation( ChannelOrdering );
        }

        /// <summary>
        /// Largest absolute distance between a channel and the source channel it maps to. The
        /// identity map gives 0.
        /// </summary>
        private static double ComputeMaximumDeviation( [NotNull] double[] channelOrdering )
        {
            double maximumDeviation = 0;

            for ( int destinationChannel = 0 ; destinationChannel < channelOrdering.Length ; ++destinationChannel )
            {
                double sourceChannel = channelOrdering[destinationChannel];
                double absoluteDistance = Math.Abs( sourceChannel - destinationChannel );
                maximumDeviation = Math.Max( maximumDeviation, absoluteDistance );
            }

            return maximumDeviation;
        }

        /// <summary>
        /// Adds the updated map's per-channel shift (its value minus the channel index) to this
        /// map. Both maps must cover at least this map's channel count.
        /// </summary>
        internal void AddDelta( [NotNull] SpectrumChannelMap updatedChannelMap )
        {
            for ( int destinationChannel = 0 ; destinationChannel < ChannelOrdering.Length ; ++destinationChannel )
            {
                double delta = updatedChannelMap.ChannelOrdering[destinationChannel] - destinationChannel;
                ChannelOrdering[destinationChannel] += delta;
            }

            MaximumChannelOrderingDeviation = ComputeMaximumDeviation( ChannelOrdering );
        }

        /// <summary>
        /// The spectrum's calibration must match exactly (exact double comparison), because the map
        /// is defined in channel units of that calibration. Counts are read from a natural cubic
        /// spline through the integer channels at each mapped fractional position, then rounded,
        /// and negatives are clamped to 0.
        /// </summary>
        public ISpectrum ResampleSpectrum( [NotNull] ISpectrum spectrum )
        {
            if ( spectrum.EnergyPerChannelKeV != ChannelResolutionKv || spectrum.ZeroPeakChannelOffset != ZeroPeakChannelOffset )
            {
                throw new ArgumentOutOfRangeException( nameof(spectrum), "The spectrum being interpolated needs to have the same channel resolution and zero peak that this was constructed with" );
            }

            double[] origCounts = spectrum.ChannelCounts.Select( i => ( double )i ).ToArray();

            CubicSpline interp = CubicSpline.InterpolateNaturalSorted( Enumerable.Range( 0, origCounts.Length ).Select(o => (double) o).ToArray(), origCounts );

            long[] interpolatedCounts = new long[origCounts.Length];
            for ( int channel = 0 ; channel < origCounts.Length ; ++channel )
            {
                double srcChannel = ChannelOrdering[channel];
                double interpolatedValue = interp.Interpolate( srcChannel );
                interpolatedValue = Math.Max( 0, Math.Round( interpolatedValue ) );

                interpolatedCounts[channel] = ( long )interpolatedValue;
            }

            string newSource = string.Empty;
            return new EmsSpectrum( interpolatedCounts, spectrum.ZeroPeakChannelOffset, spectrum.EnergyPerChannelKeV, spectrum.BeamKeV,
                spectrum.LiveTime, spectrum.RealTime, 0.0, newSource, spectrum.MnFWHMKv, spectrum.ZeroPeakEnergyOffsetKeV ?? 0 );
        }

        public ISpectrum ResampleSpectrum( [NotNull] ISpectrumForClassification<long> src ) => ResampleSpectrum(src.AsISpectrum());

        /// <summary>
        /// Without peaks on either side, the map is the identity. Otherwise, channels below the
        /// first source peak are shifted by the first peak offset, channels between consecutive
        /// peaks take values from a degree-1 curve through that peak pair, and channels from the
        /// last peak onward are shifted by the last peak offset. Example: source peaks at 100 and
        /// 200 and destination peaks at 102 and 206 give channel 50 → 52 and channel 250 → 256.
        /// </summary>
        private double[] ComputeChannelResamplingToAlignPeaks( int numChannels, [NotNull] double[] sourcePeakChannels, [NotNull] double[] destinationPeakChannels )
        {
            double[] channelOrdering = new double[numChannels];

            if ( !sourcePeakChannels.Any() || !destinationPeakChannels.Any() )
            {
                for ( int channel = 0 ; channel < numChannels ; ++channel )
                {
                    channelOrdering[channel] = channel;
                }
                return channelOrdering;
            }

            if ( sourcePeakChannels.Length != destinationPeakChannels.Length )
            {
                throw new ArgumentException( "The source and destination arrays must be the same length" );
            }

            double lowEndChannelOffset = destinationPeakChannels[0] - sourcePeakChannels[0];
            // channelOrdering starts at zero, so the += here sets the value.
            for (int channel = 0 ; channel < Math.Round( sourcePeakChannels[0] ) ; ++channel)
            {
                channelOrdering[channel] += channel + lowEndChannelOffset;
            }

            for ( int peakIdx = 0 ; peakIdx < sourcePeakChannels.Length - 1 ; ++peakIdx )
            {
                double x0 = sourcePeakChannels[peakIdx];
                double y0 = destinationPeakChannels[peakIdx];
                double x1 = sourcePeakChannels[peakIdx + 1];
                double y1 = destinationPeakChannels[peakIdx + 1];

                PolynomialCurve polyFit = FitStraightLine( x0, y0, x1, y1 );

                // Channel ranges use rounded peak positions; the following segment, or the
                // high-end loop, starts at the rounded upper peak.
                for ( int channel = ( int )Math.Round( x0 ) ; channel < Math.Round( x1 ) ; ++channel )
                {
                    double fit = polyFit.Evaluate( channel );
                    channelOrdering[channel] = fit;
                }
            }

            double highEndChannelOffset = destinationPeakChannels.Last() - sourcePeakChannels.Last();
            for ( int channel = ( int )Math.Round( sourcePeakChannels.Last() ) ; channel < numChannels ; ++channel )
            {
                channelOrdering[channel] = channel + highEndChannelOffset;
            }

            return channelOrdering;
        }

        [NotNull]
        private double[] ComputeChannelPositions( [NotNull] IDictionary<AtomicNumberLine, GaussianParameters> peakEnergy )
            => peakEnergy.OrderBy(kvp => kvp.Value.Mu).Select( o => o.Value.Mu / ChannelResolutionKv + ZeroPeakChannelOffset).ToArray();

        [NotNull]
        private static IDictionary<AtomicNumberLine, GaussianParameters> StorePeakEnergy( [NotNull] IDictionary<AtomicNumberLine, GaussianParameters> peakEnergy,
            [NotNull] IDictionary<AtomicNumberLine, GaussianParameters> otherPeakEnergy ) => peakEnergy.Where( kvp => otherPeakEnergy.ContainsKey( kvp.Key ) ).ToDictionary( kvp => kvp.Key, kvp => kvp.Value );

        [NotNull]
        private static PolynomialCurve FitStraightLine( double x1, double y1, double x2, double y2 ) => new PolynomialCurve( new[] {x1, x2}, new[] {y1, y2}, 1 );
    }
}
