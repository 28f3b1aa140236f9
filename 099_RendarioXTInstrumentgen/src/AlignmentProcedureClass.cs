/*
 * Drives a stepwise alignment procedure in a COM object that reports through
 * IAlignmentProcedureEvents. Start begins it, Next and Previous move between steps, and Finish or
 * Cancel end it. Each method has no body and goes straight to the COM object by dispatch IDs 2
 * through 6, so nothing on the .NET side checks the order of calls.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [Guid("0561B19F-E961-4811-891F-735106DA30AC")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IAlignmentProcedureEvents))]
    public class AlignmentProcedureClass : 
        IAlignmentProcedure,
        AlignmentProcedure,
        IAlignmentProcedureEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void Start();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void Next();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void Previous();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void Finish();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void Cancel();
    }
}
