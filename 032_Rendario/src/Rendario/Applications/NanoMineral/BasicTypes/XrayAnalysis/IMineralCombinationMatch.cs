/*
 * Contract for one mineral-combination match result. It holds the mineral count, the name, the raw
 * error and the spectral match, plus compositions by mineral variation id in raw and normalized
 * form.
 */
using System.Collections.Generic;

namespace Rendario.Applications.NanoMineral.BasicTypes.XrayAnalysis
{
    public interface IMineralCombinationMatch
    {
        double OriginalMineralConcentrationSum { get; }
        int NumMinerals { get; }
        string MineralNameAsString { get; }
        double RawError { get; }
        double SpectralMatch { get; }
        IReadOnlyDictionary<MineralVariationId,double> MineralCompositions { get; }
        IReadOnlyDictionary<MineralVariationId, double> MineralCompositionsNormalized { get; }
    }
}
