using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>
    /// Defines the set of data that is required to describe a mix.
    /// </summary>
    internal class MixParameters : IMixParameters
    {
        /// <summary>
        /// Gets/Sets a flag that indicates if this mix should be modified while being updated. Set to false to refresh mix from hardware.
        /// </summary>
        public bool UpdateData { get; set; }

        /// <summary>
        /// Indicates that coupled gain and contrast are performed
        /// </summary>
        public int CoupleRatios { get; set; }

        /// <summary>
        /// Only the property is declared; nothing in these files reads or writes it.
        /// </summary>
        public int Sources { get; set; }

        /// <summary>
        /// The mixing type.
        /// </summary>
        public MixType MixType { get; set; }

        /// <summary>
        /// Sources that are part of this mix. Maps the source names to the source index.
        /// </summary>
        public IList<MixSource> MixSources { get; set; }
    }
}
