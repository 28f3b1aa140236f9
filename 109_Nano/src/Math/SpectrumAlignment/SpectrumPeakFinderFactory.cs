/*
 * Locates the emission peaks of given elements in a spectrum by fitting a Gaussian plus straight
 * line in a small window around each line's tabulated energy. The window width comes from the
 * spectrum's Mn FWHM metadata. Fits are done in channel units and then converted to keV.
 * FindAllElementPeaks applies this to every requested line that lies inside a usable energy range
 * and collects the successful fits keyed by atomic number and line.
 */
namespace Nano.Math.SpectrumAlignment
{
    using System;
    using System.Collections.Generic;
    using Rendario.Applications.NanoMineral.BasicTypes;
    using Gaussian;
    using JetBrains.Annotations;
    using Nano.Utils.Common;
    using Nano.Utils.Common.QSUtils;
    using static Nano.Utils.Common.QSUtils.QSElement.XrayEnergy;

    public class SpectrumPeakFinderFactory
    {
        /// <summary>
        /// Returns null when the fit fails. The window spans 1.1 × Mn FWHM, centred on the
        /// tabulated line energy; the energy table value is divided by 1000 to get keV. Example: Mn
        /// FWHM 0.13 keV at 0.01 keV/channel gives a window of 0.143 keV, rounded up to 15
        /// channels.
        /// </summary>
        [CanBeNull]
        public static GaussianParameters FindElementPeak( [NotNull] ISpectrum spectrum, int atomicNumber, ElementLine elementLine )
        {
            if ( !spectrum.MnFWHMKv.HasValue )
            {
                throw new ArgumentException( "The spectrum must have the Mn FWHM metadata populated" );
            }

            QSElement element = QSPeriodicTable.GetElement( atomicNumber );

            double energyForEmissionInKeV = element.Energy.GetEnergies( elementLine ).DefaultValue / 1000;
            double assumedFwhm = 1.1 * spectrum.MnFWHMKv.Value;

            int assumedPeakWidthInChannels = ( int )Math.Ceiling( assumedFwhm / spectrum.EnergyPerChannelKeV );

            double[] peakXPositions = new double[assumedPeakWidthInChannels];
            double[] peakIntensities = new double[assumedPeakWidthInChannels];

            // Samples are taken one channel-width apart, starting half a window below the line
            // energy. Each one is snapped to its nearest channel and records that channel index
            // and its count.
            for ( int i = 0 ; i < peakXPositions.Length ; ++i )
            {
                double peakPosition = energyForEmissionInKeV - assumedFwhm / 2 + i * spectrum.EnergyPerChannelKeV;
                int channelPosition = spectrum.GetNearestChannel( peakPosition );
                long channelCount = spectrum.ChannelCounts[channelPosition];

                peakXPositions[i] = channelPosition;
                peakIntensities[i] = channelCount;
            }

            double gradient, offset;
            if ( GaussianFit.FitGaussianPolynomialToPeak( peakIntensities, peakXPositions, out var gaussianPeakParameters, out gradient, out offset ) )
            {
                double estimatedChannelResolutionKV = spectrum.EnergyPerChannelKeV;
                // The fit ran in channel units, so mu is converted to energy and sigma and A are
                // scaled by keV per channel.
                gaussianPeakParameters.Mu = spectrum.GetChannelEnergyKv( gaussianPeakParameters.Mu );
                gaussianPeakParameters.Sigma *= estimatedChannelResolutionKV;
                gaussianPeakParameters.A *= estimatedChannelResolutionKV;

                return gaussianPeakParameters;
            }

            return null;
        }

        /// <summary>
        /// Lines are searched for every atomic number and for every ElementLine value in the set,
        /// which defaults to K, L and M. Lines with no tabulated energy, below 0.2 keV, or above
        /// the upper limit are skipped. Lines whose fit failed are left out of the result.
        /// </summary>
        public static Dictionary<AtomicNumberLine, GaussianParameters> FindAllElementPeaks( [NotNull] ISpectrum spectrum, [NotNull] IEnumerable<int> allAtomicNumbers,
            ISet<ElementLine> elementLinesToFind = null )
        {
            if ( elementLinesToFind == null )
            {
                elementLinesToFind = new HashSet<ElementLine> {ElementLine.k, ElementLine.l, ElementLine.m};
            }

            const double EDGE_OF_SPECTRUM_KEV = 0.2;

            // The upper limit is the smaller of beam energy / 1.2 (for example 20 keV gives about
            // 16.7 keV) and the energy at the channel one past the last.
            double photopeakKv = Math.Min( spectrum.BeamKeV / 1.2, spectrum.GetChannelEnergyKv( spectrum.ChannelCounts.Count ) );
            Dictionary<AtomicNumberLine, GaussianParameters> elementPeakEnergy = new Dictionary<AtomicNumberLine, GaussianParameters>();

            foreach ( int atomicNumber in allAtomicNumbers )
            {
                QSElement element = QSPeriodicTable.GetElement( atomicNumber );
                foreach ( ElementLine elementLine in EnumExtensions.GetValues<ElementLine>() )
                {
                    if ( !elementLinesToFind.Contains( elementLine ) )
                    {
                        continue;
                    }

                    ILine energies = element.Energy.GetEnergies( elementLine );
                    if ( double.IsNaN( energies.DefaultValue ) )
                    {
                        continue;
                    }

                    double peakEnergyInKeV = energies.DefaultValue / 1000;
                    if ( peakEnergyInKeV < EDGE_OF_SPECTRUM_KEV || peakEnergyInKeV > photopeakKv )
                    {
                        continue;
                    }

                    GaussianParameters elementPeak = FindElementPeak( spectrum, atomicNumber, elementLine );
                    if ( elementPeak != null )
                    {
                        elementPeakEnergy[new AtomicNumberLine( atomicNumber, elementLine )] = elementPeak;
                    }
                }
            }

            return elementPeakEnergy;
        }
    }
}
