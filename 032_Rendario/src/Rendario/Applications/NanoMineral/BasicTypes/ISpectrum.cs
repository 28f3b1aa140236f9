namespace Rendario.Applications.NanoMineral.BasicTypes
{
    /// <summary>
    /// A measured X-ray spectrum: channel counts with the calibration that maps channels to
    /// energies (channel minus ZeroPeakChannelOffset, times EnergyPerChannelKeV).
    /// </summary>
    public interface ISpectrum
    {
        System.Collections.Generic.IReadOnlyList<long> ChannelCounts { get; }
        long TotalCounts { get; }
        int ZeroPeakChannelOffset { get; }
        double? ZeroPeakEnergyOffsetKeV { get; }
        double BeamKeV { get; }
        double EnergyPerChannelKeV { get; }
        double? LiveTime { get; }
        double? RealTime { get; }
        double? MnFWHMKv { get; }
    }
}
