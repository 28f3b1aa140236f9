/*
 * Read-only view of the minerals a classification draws on. It gives variations by id and one
 * colour blended from the concentration of each compositional range present. It also gives the
 * largest value found for each custom property, keyed by property descriptor.
 */
using System.Collections.Generic;
using System.Drawing;
using Rendario.Applications.NanoMineral.BasicTypes.SolidSolutions;
using Rendario.Applications.NanoMineral.ProcessingTypes;

namespace Rendario.Applications.NanoMineral.BasicTypes.MineralDatabase
{
    /// <summary>
    /// The minerals a classification uses: their colours and custom properties.
    /// </summary>
    public interface IMineralDatabase
    {
        Color GetBlendedColour(IReadOnlyDictionary<SolidSolutionCompositionalRangeId, MineralConcentration> concentrations);
        IReadOnlyDictionary<MineralVariationId, MineralVariation> VariationsById { get; }
        IReadOnlyDictionary<PropertyDescriptorId, double> MaxCustomPropertyValues { get; }
    }
}
