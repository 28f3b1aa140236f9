/*
 * Declares a dispatch-only event interface that reports position changes for a view and coordinate
 * system, and jogging state changes.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [TypeLibType(4096)]
    [Guid("C2A8EC5E-5EE4-4AD8-8D6D-7DA273F3BE58")]
    [InterfaceType(2)]
    public interface INavigationEvents
    {
        /// <summary>
        /// Events are matched by DispId, so 100 and 101 must stay as they are.
        /// </summary>
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CurrentPositionChanged(NavigationViewType __MIDL__INavigationEvents0000, CoordinateSystemType __MIDL__INavigationEvents0001);

        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void JoggingStateChanged(JoggingState State);
    }
}
