/*
 * Sets the target state of an automatic quick-flip socket through a COM object that raises
 * IAutomaticQuickFlipSocketStateControlEvents. CallType is optional and defaults to the zero value
 * of enCallType when it is left out.
 */
using Rendario.XT.Common.gen;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [Guid("5D71003A-C260-454A-8E8C-A9D27C773420")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IAutomaticQuickFlipSocketStateControlEvents))]
    public class AutomaticQuickFlipSocketStateControlClass : 
        IAutomaticQuickFlipSocketStateControl,
        AutomaticQuickFlipSocketStateControl,
        IAutomaticQuickFlipSocketStateControlEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void SetTargetValue(
          [In] enAutomaticQuickFlipSocketState State, [In] enCallType CallType = default(enCallType));
    }
}
