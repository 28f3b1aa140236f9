using System.Collections.Generic;
using Rendario.Applications.NanoMineral.BasicTypes;
using Rendario.Applications.NanoMineral.BasicTypes.SolidSolutions;

namespace Rendario.Applications.NanoMineral.ProcessingTypes
{
    /// <summary>
    /// The classification of one measured point: the pixels it stands for, the share of each
    /// compositional range, how well the spectrum matched and its count rate.
    /// </summary>
    public interface IClassifiedPoint
    {
        ClassifiedPixel Pixel { get; }
        IReadOnlyDictionary<SolidSolutionCompositionalRangeId, MineralConcentration> MineralConcentrationsNormalised { get; }
        IReadOnlyDictionary<MineralVariationId, double> RawMineralConcentrations { get; }
        double SpectralMatch { get; }
        double CountRate { get; }
    }
}
