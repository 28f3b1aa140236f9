/*
 * Flips grid holders to target states, using a parameter object. CreateDefaultFlipParameters
 * returns an IFlipParameters instance. That instance is passed with an array of holder-ID and
 * state pairs to FlipGridHoldersToState2. The class shares its event interface with the other
 * grid-holder flip control.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [Guid("F0E8DF0A-1DFE-4C24-A6C4-18F483250C0B")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IAutomaticQuickFlipGridHolderControlEvents))]
    public class AutomaticQuickFlipGridHolderControl2Class : 
        IAutomaticQuickFlipGridHolderControl2,
        AutomaticQuickFlipGridHolderControl2,
        IAutomaticQuickFlipGridHolderControlEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FlipGridHoldersToState2(
            AutomaticQuickFlipGridHolderState[] targetStates, [In, MarshalAs(UnmanagedType.Interface)] IFlipParameters flipParameters);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFlipParameters CreateDefaultFlipParameters();
    }
}
