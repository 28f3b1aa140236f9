/*
 * Declares a vtable COM interface for named position restrictions. It can look up a restriction by
 * name or create one from a geometry, get allowed ranges at the current or a given position, and
 * test a transition.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [InterfaceType(1)]
    [TypeLibType(256)]
    [Guid("DE51D0C6-2BB3-4188-BCCD-A6F8EC65F559")]
    public interface INavigationRestrictions
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        StagePositionRestriction GetRestriction([In] [MarshalAs(UnmanagedType.BStr)] string restricitonName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        AllowedPositionRange GetLimitsForCurrentPosition();

        [MethodImpl(MethodImplOptions.InternalCall)]
        AllowedPositionRange GetLimitsForPosition([In] StagePosition __MIDL__INavigationRestrictions0000);

        /// <summary>
        /// Returns whether the transition from 'from' to 'to' under the given move strategy is
        /// allowed. The caller also receives a StagePosition through closestAllowedPosition.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsTransitionAllowed([In] StagePosition from, [In] MoveParameters to, [In] [MarshalAs(UnmanagedType.Interface)] IMoveStrategy moveStrategy, out StagePosition closestAllowedPosition);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        StagePositionRestriction CreateRestriction([In] [MarshalAs(UnmanagedType.BStr)] string restrictionName, [In] [MarshalAs(UnmanagedType.Interface)] IRestrictionGeometry Geometry);
    }
}
