/*
 * Controls an idle counter in a COM object that raises IAutoIdleControlEvents. ResetIdleCounter
 * acts on the counter. The three getters each hand back a number of seconds through an out
 * parameter rather than a return value: total idle time, the idle-after setting and the
 * notify-in-advance setting.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [TypeLibType(2)]
    [Guid("5927944D-D304-4549-BC97-4ECCF16A0E32")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IAutoIdleControlEvents))]
    public class AutoIdleControlClass : 
        IAutoIdleControl,
        AutoIdleControl,
        IAutoIdleControlEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResetIdleCounter();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetTotalIdleSeconds(out int seconds);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetIdleAfter(out int seconds);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetNotifyInAdvance(out int seconds);
    }
}
