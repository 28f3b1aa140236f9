/*
 * Declares a COM interface for moving and reading positions: reading the current position for a
 * view and coordinate system, absolute and offset moves, starting and stopping jogging, and
 * converting positions to coordinates. Move, MoveByOffset and StartJogging each take a strategy
 * object. CreateDefaultMoveStrategy and CreateDefaultJoggingStrategy return objects of the
 * matching strategy types for a given view, so their results can be passed straight in.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    /// <summary>
    /// InterfaceType(1) makes this an IUnknown-based interface, so calls go through vtable slots in
    /// declaration order. Reordering or inserting members would shift every later slot.
    /// </summary>
    [ComImport]
    [InterfaceType(1)]
    [TypeLibType(256)]
    [Guid("101E2CB1-EAA5-46BF-9770-0B7B440A1DFC")]
    public interface INavigation
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        Coordinates GetCurrentPosition([In] NavigationViewType forBeam, [In] CoordinateSystemType coordinateSystem);

        /// <summary>
        /// Target is passed by reference as a struct; the strategy is marshaled as a COM interface
        /// pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Move([In] ref MoveParameters Target, [In] [MarshalAs(UnmanagedType.Interface)] IMoveStrategy strategy);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void MoveByOffset([In] ref MoveParameters targetOffset, [In] [MarshalAs(UnmanagedType.Interface)] IMoveStrategy strategy);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void StartJogging([In] ref JogParameters velocity, [In] [MarshalAs(UnmanagedType.Interface)] IJoggingStrategy strategy);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void StopJogging();

        [MethodImpl(MethodImplOptions.InternalCall)]
        Coordinates ConvertPositionToCoordinates([In] ref ConvertPositionParameters @params);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMoveStrategy CreateDefaultMoveStrategy([In] NavigationViewType forView);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IJoggingStrategy CreateDefaultJoggingStrategy([In] NavigationViewType forView);

        [MethodImpl(MethodImplOptions.InternalCall)]
        Coordinates GetCurrentPositionFromHardware([In] NavigationViewType forBeam, [In] CoordinateSystemType coordinateSystem);
    }
}
