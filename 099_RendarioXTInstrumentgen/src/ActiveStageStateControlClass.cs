/*
 * Exposes a COM class that sets the target state of the active stage. SetTargetValue passes the
 * state, plus a call type, to the COM object. The call type is optional and defaults to the zero
 * value of enCallType.
 */
using Rendario.XT.Common.gen;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [Guid("C0B100DA-F487-45C2-A57D-C595D0FB189C")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IActiveStageStateControlEvents))]
    public class ActiveStageStateControlClass : 
        IActiveStageStateControl,
        ActiveStageStateControl,
        IActiveStageStateControlEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void SetTargetValue([In] enActiveStageState State, [In] enCallType CallType = default(enCallType));
    }
}
