using System;

namespace Rendario.Applications.NanoMineral.BasicTypes
{
    /// <summary>
    ///     Represents a MineralVariation Guid that has a corresponding 'fallback' id not-found, or no phases snapshot available
    /// </summary>
    public class MineralVariationIdWithSubstitution : MineralVariationId
    {
        /// <summary>
        /// A separate subclass, so that its type name appears in AsUniqueString and it can be told
        /// apart from a standard id by type.
        /// </summary>
        public MineralVariationIdWithSubstitution() : this(null)
        {
        }

        public MineralVariationIdWithSubstitution(string debugDescription) : base(debugDescription)
        {
        }

        public MineralVariationIdWithSubstitution(string debugDescription, Guid guid) : base(debugDescription, guid)
        {
        }
    }
}
