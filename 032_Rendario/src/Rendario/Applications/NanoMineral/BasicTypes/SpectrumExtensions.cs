/*
 * Energy-axis helpers in which channel energy is linear in the channel index measured from the
 * zero-peak channel. Also converts a classification spectrum back to an ISpectrum.
 */
using System;
using Rendario.Applications.NanoMineral.BasicTypes.Classification;

namespace Rendario.Applications.NanoMineral.BasicTypes
{
    public static class SpectrumExtensions
    {
        public static ISpectrum AsISpectrum(this ISpectrumForClassification<long> src)
        {
            // MnFWHMKv, LiveTime and RealTime must have values, because .Value throws on null. The
            // zero-peak energy offset is derived, e.g. offset 10 at 0.02 keV gives -0.2 keV.
            return new Spectrum(src.Points, src.BeamKeV, src.EnergyPerChannelKeV, src.MnFWHMKv.Value, (int)src.ZeroPeakChannelOffset,
                                src.LiveTime.Value, src.RealTime.Value, -src.ZeroPeakChannelOffset*src.EnergyPerChannelKeV);
        }

        public static double GetChannelEnergyKv(this ISpectrum s, int channel)
        {
            // Channels below the zero-peak offset yield negative energies.
            var channelFromZero = (channel - s.ZeroPeakChannelOffset);
            return s.EnergyPerChannelKeV * channelFromZero;
        }

        public static double GetChannelEnergyKv(this ISpectrum s, double fractionalChannel)
        {
            var channelFromZero = (fractionalChannel - s.ZeroPeakChannelOffset);
            return s.EnergyPerChannelKeV * channelFromZero;
        }

        /// <summary>
        /// Clamps to the first or last channel, and otherwise interpolates linearly. For 1024
        /// channels at offset 0 and 0.02 keV each, 1.0 keV gives 1.0/20.46*1023 = 50.
        /// </summary>
        public static int GetNearestChannel(this ISpectrum s, double desiredEnergyKv)
        {
            var minEnergy = s.GetChannelEnergyKv(0);
            var channelCount = s.ChannelCounts.Count;
            var maxEnergy = s.GetChannelEnergyKv(channelCount - 1);

            if(desiredEnergyKv <= minEnergy) return 0;
            if(desiredEnergyKv >= maxEnergy) return channelCount - 1;

            return (int)Math.Round((desiredEnergyKv - minEnergy)/(maxEnergy - minEnergy)*(channelCount - 1));
        }
    }
}
