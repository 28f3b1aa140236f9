using System;
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.NanoMineral.BasicTypes.Classification;
using Nano.Utils.Common.ArrayHelpers;
using Nano.Utils.Common.Collections;
using Nano.Utils.Common.MathHelpers;

namespace Rendario.Applications.NanoMineral.BasicTypes
{
    public partial class Spectrum:ISpectrum, ISpectrumForClassification<long>
    {
        public IReadOnlyList<long> ChannelCounts { get; private set; }
        public long TotalCounts { get; private set; }
        public int ZeroPeakChannelOffset { get; private set; }
        public double? ZeroPeakEnergyOffsetKeV { get; private set;}
        public double BeamKeV { get; private set; }
        public double EnergyPerChannelKeV { get; private set; }
        public double? LiveTime { get; private set; }
        public double? RealTime { get; private set; }

        public Spectrum(ISpectrum source)
            :this(source.ChannelCounts, source.BeamKeV, source.EnergyPerChannelKeV, source.MnFWHMKv.GetValueOrDefault(), source.ZeroPeakChannelOffset,
                  source.LiveTime, source.RealTime, source.ZeroPeakEnergyOffsetKeV.GetValueOrDefault())
        {
        }

        private const double AllowableBeamEnergyDifference = 0.001;
        private const double AllowableEnergyPerChannelDifference = 1e-6;

        /// <summary>
        /// Accumulates another spectrum into this one in place. Empty or null input is ignored;
        /// differing channel count, zero offset, beam energy or channel width throws.
        /// </summary>
        public void Add(ISpectrum other, double edsDwellTimeMs)
        {
            if(other == null || other.ChannelCounts == null || other.ChannelCounts.Count == 0) return;

            if(ChannelCounts.Count != other.ChannelCounts.Count ||
               BeamKeV.AlmostEquals(other.BeamKeV, AllowableBeamEnergyDifference) == false ||
               ZeroPeakChannelOffset != other.ZeroPeakChannelOffset ||
               EnergyPerChannelKeV.AlmostEquals(other.EnergyPerChannelKeV, AllowableEnergyPerChannelDifference) == false)
            {
                throw new NotSupportedException("Only spectra with the same properties may be added together");
            }

            // The cast needs ChannelCounts to be backed by a long array.
            AddSpectrum((long[])ChannelCounts, (long[])other.ChannelCounts);

            TotalCounts += other.TotalCounts;

            // Creates the lazy classification view only if none exists; an already evaluated one
            // keeps its old counts.
            InitializeSpectrumForClassification();

            // We only care about the real counting live time, not the engine's confusion of live time,
            // which might be live time computed backwards from real/threshold engine quirks or might be measured correctly from specific hardware/firmware,
            // depending on version of software/hardare/firmare. We already have "EdsDwellTime" available for a better indicator of couning time.

            if(this.LiveTime != null)
            {
                if(other.LiveTime != null)
                    this.LiveTime += other.LiveTime;
                else
                    this.LiveTime += edsDwellTimeMs/1000.0;
            }

            if(this.RealTime != null)
            {
                if(other.RealTime != null)
                    this.RealTime += other.RealTime;
                else
                    this.RealTime += edsDwellTimeMs/1000.0;
            }
        }

        private static void AddSpectrum(long[] accumulator, long[] spectrumToAdd)
        {
            // Easy to vectorize the optimizer and the code should use SSE/AVX
            accumulator.ElementWiseAdd(spectrumToAdd);
        }

        private Lazy<SpectrumForClassification> _spectrumForClassification;

        /// <summary>
        /// Throws if no Add has initialised the lazy view yet.
        /// </summary>
        public ISpectrumForClassification<long> SpectrumForClassification => _spectrumForClassification.Value;

        private void InitializeSpectrumForClassification()
        {
            if(_spectrumForClassification == null)
                _spectrumForClassification = new Lazy<SpectrumForClassification>(() => new SpectrumForClassification(this));
        }

        long[] ISpectrumForClassification<long>.Points => _spectrumForClassification.Value.Points;
        uint ISpectrumForClassification<long>.ZeroPeakChannelOffset => (uint)_spectrumForClassification.Value.ZeroPeakChannelOffset;
        double ISpectrumForClassification<long>.BeamKeV => _spectrumForClassification.Value.BeamKeV;
        double ISpectrumForClassification<long>.EnergyPerChannelKeV => _spectrumForClassification.Value.EnergyPerChannelKeV;

        /// <summary>
        /// this value represents the detector resolution in nominal value, calculated out of a standard calibration at 6400 eV (current value of MnKa Fwhm eV), eg. 128.47 eV
        /// </summary>
        public double? MnFWHMKv { get; private set; }

        public const double MinimumAllowedMnFwhmHv = 0.1; 

        public void OverwriteMnResolution(double value)
        {
            this.MnFWHMKv=value;
        }
    }
}
