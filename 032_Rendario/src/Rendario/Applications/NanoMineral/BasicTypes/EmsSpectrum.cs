/*
 * Adds dead time, description and detector fields to Spectrum. The first constructor hands its
 * values to the base in the base's parameter order, which differs from its own. The second copies
 * the values from an existing ISpectrum, with a missing zero peak energy offset becoming 0.
 * DeadTimePercent is fixed at construction; the other fields can be set later.
 */
using System.Collections.Generic;

namespace Rendario.Applications.NanoMineral.BasicTypes
{
    /// <summary>
    /// A spectrum with the EMSA/MAS file header fields that describe where it came from.
    /// </summary>
    public class EmsSpectrum : Spectrum
    {
        public EmsSpectrum(IReadOnlyList<long> channelCounts, int zeroPeakChannelOffset, double energyPerChannelKeV, double beamKeV,
            double? liveTime, double? realTime, double deadTimePercent, string description, double? mnFwhmKv, double zeroPeakEnergyOffsetKeV)
            : base(channelCounts, beamKeV, energyPerChannelKeV, mnFwhmKv, zeroPeakChannelOffset, liveTime, realTime, zeroPeakEnergyOffsetKeV)
        {
            DeadTimePercent = deadTimePercent;
            Description = description;
        }

        public EmsSpectrum(ISpectrum source, double deadTimePercent, string description)
            : this(source.ChannelCounts, source.ZeroPeakChannelOffset, source.EnergyPerChannelKeV, source.BeamKeV, source.LiveTime, source.RealTime,
                deadTimePercent, description, source.MnFWHMKv, source.ZeroPeakEnergyOffsetKeV.GetValueOrDefault())
        {
        }

        public double DeadTimePercent { get; }
        public string Description { get; set; }
        public string AcquisitionSystem { get; set; }
        public double DetectorAngle { get; set; }
        public string EdsDetectorValue { get; set; }
        public string RtDet { get; set; }
    }
}
