/*
 * A concrete MineralVariationId that adds no behaviour. Its constructors forward to the base,
 * which makes a new GUID unless one is given.
 */
using System;

namespace Rendario.Applications.NanoMineral.BasicTypes
{
    /// <summary>
    ///     Represents a MineralVariation Guid
    /// </summary>
    public class MineralVariationIdStandard : MineralVariationId
    {
        public MineralVariationIdStandard() : this(null)
        {
        }

        public MineralVariationIdStandard(string debugDescription) : base(debugDescription)
        {
        }

        public MineralVariationIdStandard(string debugDescription, Guid guid) : base(debugDescription, guid)
        {
        }
    }
}
