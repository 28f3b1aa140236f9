/*
 * Declares a COM interface on the engine object that runs a set number of lines and then pauses,
 * reads and sets two values, and starts several passes over one pattern. A client gets it by
 * casting an existing COM object, and the runtime forwards each call to that object. Because the
 * interface derives from IUnknown, each member's position in the declaration fixes which native
 * slot it calls.
 */
namespace Rendario.XT.Instrument.gen {
    using System.Runtime.InteropServices;

    /// <summary>
    /// InterfaceIsIUnknown means calls go by vtable position, not by name or DispId, so members
    /// here must keep their order.
    /// </summary>
    [ComImport()]
    [Guid("015F2359-B350-4081-AE64-191486C77BDB")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(((short)(256)))]
    public interface IPatternEnginePartialRun {
        
        /// <summary>
        /// The runtime turns a failure HRESULT from the native side into an exception, because
        /// PreserveSig is not set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RunLinesAndPause([In()] int lines);
        
        /// <summary>
        /// The get and set accessors take two consecutive native slots, with get first, as
        /// declared.
        /// </summary>
        [DispId(1610678273)]
        double MillLines {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The setter passes the bool to COM as its standard boolean type, and the runtime converts
        /// it both ways.
        /// </summary>
        [DispId(1610678275)]
        bool UseLinesForDCM {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Both ints are passed by value, and no result comes back apart from a possible failure.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void StartMultiplePasses([In()] int PatternID, [In()] int passes);
    }
}
