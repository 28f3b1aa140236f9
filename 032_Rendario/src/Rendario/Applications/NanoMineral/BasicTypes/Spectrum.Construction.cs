/*
 * Builds a Spectrum from raw channel counts and calibration, taking its own copy of the counts and
 * summing them once into TotalCounts.
 */
using System.Collections.Generic;
using System.Linq;

namespace Rendario.Applications.NanoMineral.BasicTypes
{
    public partial class Spectrum
    {
        /// <summary>
        /// The counts are copied into a long array, which Add accumulates into.
        /// </summary>
        public Spectrum(IReadOnlyList<long> channelCounts, double beamKeV, double energyPerChannelKeV, double? mnFwhmKv, int zeroPeakChannelOffset,
            double? liveTime, double? realTime, double zeroPeakEnergyOffsetKeV)
        {
            // The copy keeps later changes to the caller's list out of this spectrum.
            // Enumerable.Sum over longs throws OverflowException if the counts total more than
            // long.MaxValue.
            var counts = channelCounts.ToArray();
            ChannelCounts = counts;
            TotalCounts = counts.Sum();
            BeamKeV = beamKeV;
            EnergyPerChannelKeV = energyPerChannelKeV;
            MnFWHMKv = mnFwhmKv;
            ZeroPeakChannelOffset = zeroPeakChannelOffset;
            LiveTime = liveTime;
            RealTime = realTime;
            ZeroPeakEnergyOffsetKeV = zeroPeakEnergyOffsetKeV;
        }
    }
}
