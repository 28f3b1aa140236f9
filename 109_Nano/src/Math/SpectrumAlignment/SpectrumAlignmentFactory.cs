/*
 * Computes a channel map that aligns one spectrum to a set of single-element reference spectra.
 * Peaks of the listed element lines are fitted in each reference spectrum and in the spectrum
 * being aligned, and the matched peak positions define a piecewise channel map. The map is then
 * refined iteratively: the original spectrum is resampled through the current map, the remaining
 * misalignment is measured as a new map, and that correction is added to the current one until it
 * stops shrinking.
 */
namespace Nano.Math.SpectrumAlignment
{
    using System.Collections.Generic;
    using Rendario.Applications.NanoMineral.BasicTypes;
    using Gaussian;
    using JetBrains.Annotations;
    using Nano.Utils.Common.Collections;

    public static class SpectrumAlignmentFactory
    {
        public enum SpectrumChannelMapOrdering
        {
            /// <summary>
            /// With MineralToElements, the element (reference) peaks are the source and the peaks
            /// of the spectrum being aligned are the destination; ElementsToMineral swaps the two.
            /// </summary>
            ElementsToMineral,          // meaning then mapping is actually from mineral --> elements
            MineralToElements
        }

        /// <summary>
        /// Up to 100 refinement passes. Each pass resamples the unaligned input, not the previous
        /// result, through the accumulated map. The loop stops when the residual map's largest
        /// shift falls below 1e-9 channels, or when it is larger than the previous pass's, in which
        /// case that worse correction is discarded. With no matched peaks, every map is the
        /// identity, so the first pass stops.
        /// </summary>
        public static SpectrumChannelMap ComputeSpectrumEnergyAlignment<T>( [NotNull] IDictionary<int, T> referenceElements,
            [NotNull] ISpectrum toBeAlignedToReference, [NotNull] IEnumerable<int> allAtomicNumbers, SpectrumChannelMapOrdering channelOrderingCalculation )
            where T : ISpectrum
        {
            double maximumDeviation = double.MaxValue;
            SpectrumChannelMap currentChannelMap = ComputeSpectrumEnergyAlignmentImpl<T>( referenceElements, toBeAlignedToReference, allAtomicNumbers, channelOrderingCalculation );
            for ( int i = 0 ; i < 100 ; ++i )
            {
                ISpectrum resampled = currentChannelMap.ResampleSpectrum( toBeAlignedToReference );
                SpectrumChannelMap updatedChannelMap = ComputeSpectrumEnergyAlignmentImpl<T>( referenceElements, resampled, allAtomicNumbers, channelOrderingCalculation );
                if ( updatedChannelMap.MaximumChannelOrderingDeviation < 1e-9 || updatedChannelMap.MaximumChannelOrderingDeviation > maximumDeviation )
                {
                    break;
                }

                maximumDeviation = updatedChannelMap.MaximumChannelOrderingDeviation;
                currentChannelMap.AddDelta( updatedChannelMap );
            }

            return currentChannelMap;
        }

        [NotNull]
        private static SpectrumChannelMap ComputeSpectrumEnergyAlignmentImpl<T>( [NotNull] IDictionary<int, T> referenceElements,
            [NotNull] ISpectrum toBeAlignedToReference, [NotNull] IEnumerable<int> allAtomicNumbers,
            SpectrumChannelMapOrdering channelOrderingCalculation ) where T : ISpectrum
        {
            //
            // This is largely because these type of aggregators should be pure (and can be used to model a reducer this way),
            // however, C# makes this clunky therefore the overhead of extra memory allocation here is needed.
            //
            Dictionary<AtomicNumberLine, GaussianParameters> elementPeakEnergy = null;

            // Each element's peaks are searched in that element's own reference spectrum. Atomic
            // numbers with no reference spectrum contribute no peaks.
            foreach ( int atomicNumber in allAtomicNumbers )
            {
                T spectrum;
                if ( referenceElements.TryGetValue( atomicNumber, out spectrum ) )
                {
                    Dictionary<AtomicNumberLine, GaussianParameters> individualElementPeak = SpectrumPeakFinderFactory.FindAllElementPeaks( spectrum, new[] {atomicNumber} );

                    elementPeakEnergy = individualElementPeak.AddThisDictionaryToTheRunningAggregate( elementPeakEnergy );
                }
            }

            // In the spectrum being aligned, peaks for all atomic numbers are searched together in
            // one spectrum.
            Dictionary<AtomicNumberLine, GaussianParameters> mineralPeakEnergy = SpectrumPeakFinderFactory.FindAllElementPeaks( toBeAlignedToReference, allAtomicNumbers );

            IDictionary<AtomicNumberLine, GaussianParameters> src, dest;
            if ( channelOrderingCalculation == SpectrumChannelMapOrdering.MineralToElements )
            {
                src = elementPeakEnergy;
                dest = mineralPeakEnergy;
            }
            else
            {
                src = mineralPeakEnergy;
                dest = elementPeakEnergy;
            }

            // The map takes its channel calibration and channel count from the spectrum being
            // aligned. ResampleSpectrum later requires the same calibration.
            return new SpectrumChannelMap( src, dest, toBeAlignedToReference.EnergyPerChannelKeV, toBeAlignedToReference.ZeroPeakChannelOffset, toBeAlignedToReference.ChannelCounts.Count );
        }

        public static SpectrumChannelMap ComputeSpectrumEnergyAlignment<T>( [NotNull] IDictionary<int, T> referenceElements,
            [NotNull] ISpectrumForClassification<long> toBeAlignedToReference, [NotNull] IEnumerable<int> allAtomicNumbers, SpectrumChannelMapOrdering channelOrderingCalculation )
            where T : ISpectrum => ComputeSpectrumEnergyAlignment(referenceElements, toBeAlignedToReference.AsISpectrum(), allAtomicNumbers, channelOrderingCalculation);
    }
}
