// Stands in for ICompustageNavigation of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Imaging.gen;
using Rendario.Imaging.gen;

namespace Rendario.XT.Instrument.gen
{
    /// <summary>
    /// Declares three InternalCall navigation calls for a compustage: a link-state query, a link
    /// request and a compucentric flip.
    /// </summary>
    public interface ICompustageNavigation
    {
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        global::Rendario.XT.Instrument.gen.LinkingZtoWorkingDistanceState GetLinkingState();

        /// <summary>
        /// Unlike the bulk stage version, this link call takes no NavigationViewType argument.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LinkZToWorkingDistance();

        /// <summary>
        /// The strategy is passed as a COM interface typed IMoveStrategy. IBulkStageMoveStrategy
        /// extends that interface, so its instances fit this parameter.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CompucentricFlip([In] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Rendario.XT.Instrument.gen.IMoveStrategy strategy);
    }
}
