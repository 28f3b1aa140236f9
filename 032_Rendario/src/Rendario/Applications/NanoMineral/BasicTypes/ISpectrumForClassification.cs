namespace Rendario.Applications.NanoMineral.BasicTypes
{
    /// <summary>
    /// A spectrum in the form the classifiers take: the points, with the calibration that maps a
    /// point to its energy.
    /// </summary>
    public interface ISpectrumForClassification<T>
    {
        T[] Points { get; }
        uint ZeroPeakChannelOffset { get; }
        double BeamKeV { get; }
        double EnergyPerChannelKeV { get; }
        double? LiveTime { get; }
        double? RealTime { get; }
        double? MnFWHMKv { get; }
    }
}
