/*
 * Declares the four-command COM interface for needle and valve operation. It is bound only through
 * the IUnknown vtable, so InsertNeedle, RetractNeedle, OpenValve and CloseValve must keep this
 * order, or calls reach the wrong command.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Runtime;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [Guid("8BB9C94A-276E-48B5-B41C-129BBCF5DFA7")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEBeamChargeNeutralizer
    {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InsertNeedle();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RetractNeedle();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OpenValve();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CloseValve();
    }
}
