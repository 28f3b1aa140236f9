using System;
using System.IO;
using System.Linq;
using Rendario.Applications.NanoMineral.BasicTypes.Classification;
using Nano.Utils.Common.ArrayHelpers;
using Nano.Utils.Common.Collections;
using Nano.Utils.Common.MathHelpers;
using Newtonsoft.Json;

namespace Rendario.Applications.NanoMineral.BasicTypes
{
    /// <summary>
    /// Spectrum resampled to the fixed classification form: 1024 channels at 20 eV starting at the
    /// zero peak.
    /// </summary>
    public class SpectrumForClassification:ISpectrumForClassification<long>
    {
        private const double RequiredEnergyPerChannelKeV = 0.02;
        private const int RequiredChannels = 1024;
        private const int RequiredZeroPeakChannelOffset = 0;
        /// <summary>
        /// Equals 20 eV / 512, the tolerance for treating a channel width as 20 eV.
        /// </summary>
        private const double AllowedEnergyPerChannelError = 3.90625E-05;

        // We will use un-boxed 64-bit integers in this app. So that we won't have to carry so much precision around, i32 is plenty. We can store live times and others as doubles.
        public long[] Points { get; private set; }
        public int ZeroPeakChannelOffset { get; private set; }
        public double BeamKeV { get; private set; }
        public double EnergyPerChannelKeV { get; private set; }

        uint ISpectrumForClassification<long>.ZeroPeakChannelOffset => (uint)ZeroPeakChannelOffset;

        public double? LiveTime { get; private set; }
        public double? RealTime { get; private set; }
        public double? MnFWHMKv { get; }

        /// <summary>
        /// Scales counts so they total requestedTotalCounts, e.g. sum 500 to 1000 doubles every
        /// channel. Rounding can leave the total slightly off. A zero sum gives infinite or
        /// undefined ratios.
        /// </summary>
        public void RenormaliseToFixedCounts(long requestedTotalCounts)
        {
            var sum = Points.Sum();
            var liveTime = LiveTime ?? 0;
            var ratio = (double)requestedTotalCounts/sum;

            for(var spIdx = 0; spIdx < Points.Length; spIdx++)
            {
                Points[spIdx] = (long)Math.Round(Points[spIdx]*ratio);
            }

            // Quite reasonable to assume that the dead time was attributable to the idle time after receiving a pulse in EDS detectors
            // We get some more accuracy by avoiding re-measuring the spectrum from the new spectrum arrays
            LiveTime = liveTime * ratio;
        }

        public SpectrumForClassification(ISpectrum source)
        {
            // Input already in the required form is copied as is.
            if(source.EnergyPerChannelKeV.AlmostEquals(RequiredEnergyPerChannelKeV, AllowedEnergyPerChannelError) &&
                    source.ZeroPeakChannelOffset == RequiredZeroPeakChannelOffset &&
                    source.ChannelCounts.Count == RequiredChannels)
            {
                Points = source.ChannelCounts.ToArray();
                EnergyPerChannelKeV = source.EnergyPerChannelKeV;
                ZeroPeakChannelOffset = source.ZeroPeakChannelOffset;
            }
            else
            {
                // Down-sample to correct spectrum

                var downSampleFactor = (int)Math.Round(RequiredEnergyPerChannelKeV/source.EnergyPerChannelKeV);

                if((source.EnergyPerChannelKeV*downSampleFactor).AlmostEquals(RequiredEnergyPerChannelKeV, AllowedEnergyPerChannelError) == false)
                {
                    throw new NotSupportedException($"Measured spectra must be whole fractions of {RequiredEnergyPerChannelKeV*1000}eV per channel");
                }

                var fullPts = source.ChannelCounts.ToArrayIfNotAlready();

                var channelsAfterZeroOffset = fullPts.Length - source.ZeroPeakChannelOffset;

                // The counts after the zero offset must split evenly into groups, so no partial
                // channel is lost.
                if(channelsAfterZeroOffset%downSampleFactor != 0)
                {
                    throw new NotSupportedException(string.Format("Measured spectra channel count must be an even multiple of {0}\r\n(After discarding zero peak channels, in order to down-sample without discarding data.)", downSampleFactor));
                }

                var spectrumChannels = channelsAfterZeroOffset/downSampleFactor;
                // Shorter spectra are padded with zero channels up to 1024; longer ones throw.
                var channelsToAppend = RequiredChannels - spectrumChannels;

                if(channelsToAppend < 0)
                {
                    throw new NotSupportedException($"Measured spectra must include no more than the equivalent of {RequiredChannels} channels at {RequiredEnergyPerChannelKeV * 1000}eV per channel", new InvalidDataException($"Expected to append channels, but actually trying to truncate {channelsToAppend} channels"));
                }

                Points = DownSampleSpectrum(fullPts, source.ZeroPeakChannelOffset, downSampleFactor, channelsToAppend);
                EnergyPerChannelKeV = RequiredEnergyPerChannelKeV;
                ZeroPeakChannelOffset = RequiredZeroPeakChannelOffset;
            }

            // Live time and energy per channel should be unchanged. Total counts will be recomputed.

            LiveTime = source.LiveTime;
            RealTime = source.RealTime;
            MnFWHMKv = source.MnFWHMKv;
            BeamKeV = source.BeamKeV;
        }

        /// <summary>
        /// Sums each group of downsampleRate channels from startChannel into one output channel,
        /// then leaves channelsToAppend trailing zeros. Relies on the caller having checked that
        /// the remaining length divides evenly.
        /// </summary>
        private static unsafe long[] DownSampleSpectrum(long[] input, int startChannel, int downsampleRate, int channelsToAppend)
        {
            var outputChannels = input.Length - startChannel;
            var startPosOfExtraZeroes = (outputChannels/downsampleRate);

            var output = new long[startPosOfExtraZeroes + channelsToAppend];
            var endOfArray = input.Length;

            fixed(long* dest = output, src = input)
            {
                // Fast path for the common factor of 4; the general loop gives the same sums.
                if(downsampleRate == 4)
                {
                    // Unroll by 4
                    for(var i = startChannel; i < endOfArray; i += 4)
                    {
                        dest[(i - startChannel) / 4] += (src[i] + src[i + 1] + src[i + 2] + src[i + 3]);
                    }
                }
                else
                {
                    // The native intel icc compiler auto-vectorizes this (very large example size)
                    // Simple compilers might not recognize the stride as an opportunity for SSE
                    for(var off = 0; off < downsampleRate; off++)
                    {
                        for(var i = startChannel + off; i < endOfArray; i += downsampleRate)
                        {
                            dest[(i - startChannel) / downsampleRate] += src[i];
                        }
                    }
                }
            }

            return output;
        }
    }
}
