using System.Collections.Generic;

namespace Rendario.Applications.NanoMineral.BasicTypes.XrayAnalysis
{
    /// <summary>
    /// Element concentrations found in a spectrum, keyed by atomic number.
    /// </summary>
    public class Composition
    {
        public IDictionary<int, double> ElementConcentrations { get; } = new Dictionary<int, double>();
    }
}
