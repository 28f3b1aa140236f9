using System.Collections.Generic;

namespace Rendario.Applications.NanoMineral.BasicTypes.XrayAnalysis
{
    /// <summary>
    /// Elements that may substitute for one another in a mineral, by atomic number.
    /// </summary>
    public class ElementExchangeGroupVariation
    {
        public IList<int> AtomicNumbers { get; } = new List<int>();
    }
}
